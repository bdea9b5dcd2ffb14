namespace DG.Tweening { public class Sequence{} } namespace DG.Tweening.Plugins.Options{class X{}} namespace DG.Tweening.Core.Easing{class X{}}
namespace LitJson { public class JsonData{} public class JsonMapper{} }
