/// <summary>
/// Empty connection help controller type with no members or behaviour.
/// </summary>
public class ConnectionHelpScreenController
{
}
