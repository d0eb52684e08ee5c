public interface IPlayerDetailStateContainer
{
    PlayerDetailState GetLocalPlayer();
}
