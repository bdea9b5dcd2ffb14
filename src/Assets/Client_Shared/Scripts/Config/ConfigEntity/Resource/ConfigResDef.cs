/// <summary>
/// Resource kinds with implicit values counting up from None = 0, so inserting a member shifts
/// every later value.
/// </summary>
public enum EResType
{
	None,
	Model,
	UIEffect,
	AnimatorController,
	Animation,
	Audio,
    Atlas,
    UI,
    RenderTexture,
	Texture,
    Text,
    Scene,
    Config,
    Font,
    Material,
    Shader,
    Battle,
    UIModel
}

