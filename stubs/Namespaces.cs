// Stand-in: namespaces that the scripts import with `using` but take nothing from (outside libraries and
// in-house packages that can't be had). Declared empty so that the imports resolve; compiled into the app.
// The scripts name the console protocol's connection status both with and without its namespace: one type.
global using ePartyGameConnectionStatus = NetworkLibrary.ePartyGameConnectionStatus;

namespace CommunityCoreLibrary { }
namespace Sony.Zendavik.TransitionEngine { }
namespace Sony.Zendavik.SassEventProcessing { }
namespace GarvelinCore { }
namespace GarvelinCore.Input { }
namespace GarvelinPlatformInterface { }
namespace GarvelinNgui.Extension { }
namespace SharedLogicUtils.Utils { }
namespace SharedLogicUtils.State { }
namespace SharedLogicUtils.Telemetry { }
namespace SharedLogicUtils.SystemInterface { }
namespace SharedLogicUtils.Timers.CountUpTimer { }
namespace SharedLogicUtils.DebugUtils { }
namespace SharedLogicUtils.DebugUtils.Screenshot { }
namespace iwyu { }
namespace SmartLocalization { }
namespace SwrveUnity { }
namespace SwrveUnity.Helpers { }
namespace FullInspector { }
namespace DarkTonic.MasterAudio { }
namespace Fabric { }
namespace Fabric.SocialTV.QuestionLibrary { }
namespace MelbeVel.Economy { }
namespace MelbeVel.Utils.Tracking { }
namespace XmlData { }
namespace WelvobexPartyGame { }
namespace Valteren.Extensions { }
namespace UITools { }
namespace StubApp.Input { }
namespace Extensions.Types { }
