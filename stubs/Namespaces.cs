// Stand-ins for namespaces that the game's files import but take nothing from
// (Facebook SDK, StoreKit, Google Ads, HOTween, Smart Localization, car kit, khelper, XML parser,
// Anti-Cheat Toolkit examples). A namespace is only seen from another assembly when it holds a type, so
// each holds one internal placeholder and nothing else.
namespace Facebook { static class Placeholder { } }
namespace StoreKit { static class Placeholder { } }
namespace GoogleAds { static class Placeholder { } }
namespace Holoville.HOTween { static class Placeholder { } }
namespace SmartLocalization { static class Placeholder { } }
namespace CKIT { static class Placeholder { } }
namespace NetCore { static class Placeholder { } }
namespace XmlParser { static class Placeholder { } }
namespace xmlD { static class Placeholder { } }
namespace CodeStage.AntiCheat.Examples { static class Placeholder { } }
