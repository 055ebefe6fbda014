/// <summary>
/// Scene handler with ID "CreateCharacter". On entry it plays the "Barrack" music. On the back key
/// it changes to "SelectCharacter" and reloads the opa effect material onto the camera's effect
/// renderer.
/// </summary>
public class FrameWork_CreateCharacter : IFrameWork
{
	public override string ID
	{
		get
		{
			return "CreateCharacter";
		}
	}

    protected override void BeginScene()
    {
        SOUND.PlayBGM("Barrack", 0);
    }

	protected override void Process(float deltaTime) {}

    protected override void OnInputBack()
    {
        Singleton<GameManager>.inst.ChangeScene("SelectCharacter");
        Singleton<ZooGameCamera>.inst.opaEffect.renderer.material = Singleton<ResManager>.inst.ResLoad("Effect/opa/Materials/opa", typeof(UnityEngine.Material)) as UnityEngine.Material;
    }

    protected override void EndScene()
    {
    }
}
