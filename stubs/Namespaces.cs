// Stand-ins for namespaces that src/UiScripts.cs imports and takes nothing from: the engine's UI,
// social platforms and ads, and the Facebook SDK.
namespace UnityEngine.UI { }
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.Advertisements { }
namespace Facebook.Unity { }
