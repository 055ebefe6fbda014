/*
 * Base class for scene handlers. OnBeginScene turns the game cameras off, enables the handler and
 * calls BeginScene. The first enabled OnProcess turns the cameras back on and runs OnPrimeUpdate
 * once. Every enabled OnProcess then checks Escape and runs Process. OnEndScene calls EndScene,
 * then unloads resources.
 */
using Share;
using UnityEngine;

public class IFrameWork
{
    bool m_isUpdated_Prime;
    bool m_isEnable;

    public virtual string ID 
    { 
        get 
        { 
            return "None"; 
        } 
    }


	public void OnProcess( float deltaTime )
	{
        if(m_isEnable)
        {
            if( m_isUpdated_Prime == false)
            {
                Singleton<ZooGameCamera>.inst.SetActiveCamaras(true);
                m_isUpdated_Prime = true;
                OnPrimeUpdate();
            }

            CheckInput();
            Process(deltaTime);
        }
  	}

    public void OnBeginScene()
    {
        Singleton<ZooGameCamera>.inst.SetActiveCamaras(false);
        m_isEnable = true;
        BeginScene();
    }

    public void OnEndScene()
    {
        EndScene();
        Singleton<ResManager>.inst.UnLoadRes();
    }

    /// <summary>
    /// Escape is polled each enabled tick, and Unity reports the Android back button as Escape too.
    /// </summary>
    void CheckInput()
    {
        KeyCode ESCKey = KeyCode.Escape;

        if (Input.GetKeyDown(ESCKey))
        {
            OnInputBack();
        }
    }

    protected virtual void Process(float deltaTime) {}
    protected virtual void OnPrimeUpdate() {}
    protected virtual void BeginScene() {}
    protected virtual void EndScene() {}
    protected virtual void OnInputBack() {}
}
