/// <summary>
/// Creates one instance of each screen controller, plus a nested container for the UGC screen
/// controllers, and hands them out through read-only properties. Callers therefore share one
/// controller per screen type rather than building their own. A controller such as
/// DrawingScreenController keeps no fields and reads the current screen from the StateManager
/// singleton on every call. Because of that, one shared instance stays valid across screen changes,
/// and which controller to use depends only on which screen is current when it is called.
/// </summary>
public class GuiScreenControllerContainer
{
	private UgcScreenControllerContainer ugcScreens;
	private TakePhotoScreenController takePhotoScreenController;
	private DrawingScreenController drawingScreenController;
	private WaitScreenController waitScreenController;
	private ChoosePlayerAnswerScreenController choosePlayerAnswerScreenController;
	private CardEntryScreenController cardEntryScreenController;
	private NameEntryScreenController nameEntryScreenController;
	private PartyContinueScreenController partyContinueScreenController;
	private QuickDrawPhotoScreenController quickDrawPhotoScreenController;
	private MimicThisPhotoScreenController mimicThisPhotoScreenController;
	private PassPlayTakePhotoScreenController passPlayTakePhotoScreenController;
	private PassPlayPassScreenController passPlayPassScreenController;
	private PartyUgcPickerScreenController partyUgcPickerScreenController;
	private ProfilePortraitPhotoScreenController profilePortraitPhotoScreenController;
	private ManualIpEntryScreenController manualIpEntryScreenController;
	private TextEntryScreenController textEntryScreenController;
	private ConnectionHelpScreenController connectionHelpScreenController;

	/// <summary>
	/// Every controller is built eagerly here, and no field is assigned anywhere else in this
	/// class, so each property returns the same object for the container's lifetime.
	/// </summary>
	public GuiScreenControllerContainer()
	{
		ugcScreens = new UgcScreenControllerContainer();
		takePhotoScreenController = new TakePhotoScreenController();
		drawingScreenController = new DrawingScreenController();
		waitScreenController = new WaitScreenController();
		choosePlayerAnswerScreenController = new ChoosePlayerAnswerScreenController();
		cardEntryScreenController = new CardEntryScreenController();
		nameEntryScreenController = new NameEntryScreenController();
		partyContinueScreenController = new PartyContinueScreenController();
		quickDrawPhotoScreenController = new QuickDrawPhotoScreenController();
		mimicThisPhotoScreenController = new MimicThisPhotoScreenController();
		passPlayTakePhotoScreenController = new PassPlayTakePhotoScreenController();
		passPlayPassScreenController = new PassPlayPassScreenController();
		partyUgcPickerScreenController = new PartyUgcPickerScreenController();
		profilePortraitPhotoScreenController = new ProfilePortraitPhotoScreenController();
		manualIpEntryScreenController = new ManualIpEntryScreenController();
		textEntryScreenController = new TextEntryScreenController();
		connectionHelpScreenController = new ConnectionHelpScreenController();
	}

	/// <summary>
	/// This property returns a second container that groups the UGC screen controllers, so those
	/// are reached one level deeper, through Ugc.
	/// </summary>
	public UgcScreenControllerContainer Ugc { get { return ugcScreens; } }

	/// <summary>
	/// The remaining properties each return one controller by its type name. None has a setter, so
	/// callers cannot swap in another instance.
	/// </summary>
	public TakePhotoScreenController TakePhotoScreenController
	{
		get { return takePhotoScreenController; }
	}

	public DrawingScreenController DrawingScreenController
	{
		get { return drawingScreenController; }
	}

	public WaitScreenController WaitScreenController
	{
		get { return waitScreenController; }
	}

	public ChoosePlayerAnswerScreenController ChoosePlayerAnswerScreenController
	{
		get { return choosePlayerAnswerScreenController; }
	}

	public CardEntryScreenController CardEntryScreenController
	{
		get { return cardEntryScreenController; }
	}

	public NameEntryScreenController NameEntryScreenController
	{
		get { return nameEntryScreenController; }
	}

	public PartyContinueScreenController PartyContinueScreenController
	{
		get { return partyContinueScreenController; }
	}

	public QuickDrawPhotoScreenController QuickDrawPhotoScreenController
	{
		get { return quickDrawPhotoScreenController; }
	}

	public MimicThisPhotoScreenController MimicThisPhotoScreenController
	{
		get { return mimicThisPhotoScreenController; }
	}

	public PassPlayTakePhotoScreenController PassPlayTakePhotoScreenController
	{
		get { return passPlayTakePhotoScreenController; }
	}

	public PassPlayPassScreenController PassPlayPassScreenController
	{
		get { return passPlayPassScreenController; }
	}

	public PartyUgcPickerScreenController PartyUgcPickerScreenController
	{
		get { return partyUgcPickerScreenController; }
	}

	public ProfilePortraitPhotoScreenController ProfilePortraitPhotoScreenController
	{
		get { return profilePortraitPhotoScreenController; }
	}

	public ManualIpEntryScreenController ManualIpEntryScreenController
	{
		get { return manualIpEntryScreenController; }
	}

	public TextEntryScreenController TextEntryScreenController
	{
		get { return textEntryScreenController; }
	}

	public ConnectionHelpScreenController ConnectionHelpScreenController
	{
		get { return connectionHelpScreenController; }
	}
}
