/*
 * Watches for a hidden tap sequence and sets the static canSkip flag once it is done: four taps in
 * the top-right corner, then, within two seconds, four taps in the bottom-right corner. Update
 * steps a state machine through OptState, and a tap outside the expected corner or too late resets
 * it to None. Once canSkip is true, Update stops checking.
 */
using UnityEngine;

public class SkipLogin : MonoBehaviour {

    public enum OptState 
    {

        None       ,
        TRClick    ,
        Wait       ,
        BRClick    ,


	}


    const float clickLmtSec = 3f;
    const float waitLmtSec = 2f;
    const int clickLmtCnt = 4;

    public static SkipLogin Inst;

    OptState myState;

    public static bool canSkip;

    int clickTRCnt = 0;
    int clickBRCnt = 0;

    float waitTime;
    float clickTRTime;
    float clickBRTime;
    

	// Use this for initialization
	void Awake () {
        Inst = this;
	}
	
    void Start()
    {
        myState = OptState.None;
       
    }


	// Update is called once per frame
	void Update () 
    {

        if( canSkip ) return;

        if( myState == OptState.None )
        {
            if( Input.GetMouseButtonDown(0) )
            {
               
                if( IsInTopRight() )
                {
                    ++clickTRCnt;
                    // Only the first tap's time is stored, so all four top-right taps must land
                    // within 3 seconds of that first tap, not of each other.
                    clickTRTime = Time.time;
                    myState = OptState.TRClick;
                }
                else 
                {
                    Reset();
                }
            }

        }
        else if( myState == OptState.TRClick )
        {
            if( Input.GetMouseButtonDown(0) )
            {

                if( IsInTopRight() && Time.time - clickTRTime < clickLmtSec )
                {
                    ++clickTRCnt;

                    // The first tap already set the count to 1, so three more taps reach 4 and
                    // move on to Wait.
                    if( clickTRCnt == clickLmtCnt )
                    {
                        myState = OptState.Wait;
                    }
                }
                else 
                {

                    Reset();

                }

            }
        }
        else if( myState == OptState.Wait )
        {
            // Zero marks an unset time, so the 2-second Wait timer starts on the first frame spent
            // in Wait.
            if( waitTime == 0 )
            {
                waitTime = Time.time;
            }

            if( Time.time - waitTime > waitLmtSec )
            {
                Reset();
                
            }
            else if( Input.GetMouseButtonDown(0) )
            {

                if( IsInBottomRight() )
                {
                    ++clickBRCnt;
                    clickBRTime = Time.time;
                    myState = OptState.BRClick;
                }
                else 
                {
                    Reset();
                }
            }
        }
        else if( myState == OptState.BRClick )
        {
            if( Input.GetMouseButtonDown(0) )
            {
                if( IsInBottomRight() && Time.time - clickBRTime < clickLmtSec )
                {
                    ++clickBRCnt;

                    if( clickBRCnt == clickLmtCnt )
                    {
                        // canSkip is set before Reset, and Reset does not clear it.
                        canSkip = true;
                        Reset();
                    }
                }
                else 
                {
                    Reset();
                }
            }
        }


	}


    void Reset()
    {
        waitTime = 0;

        clickTRCnt = 0;

        clickTRTime = 0;

        clickBRCnt = 0;

        clickBRTime = 0;

        myState = OptState.None;
    }

    bool IsInTopRight()
    {
       

        // Input.mousePosition counts from the bottom-left, so this tests the right 10% of the
        // width and the top 20% of the height, with the edges excluded.
        if( Input.mousePosition.x > Screen.width * 0.9f
            && Input.mousePosition.x < Screen.width
            && Input.mousePosition.y > Screen.height * 0.8f
            && Input.mousePosition.y < Screen.height )
        {
            return true;
        }

        return false;
    }



    bool IsInBottomRight()
    {

        // This tests the right 10% of the width and the bottom 20% of the height, with the edges
        // excluded.
        if( Input.mousePosition.x > Screen.width * 0.9f
            && Input.mousePosition.x < Screen.width
            && Input.mousePosition.y > 0
            && Input.mousePosition.y < Screen.height * 0.2f )
        {
            return true;
        }

        return false;
    }
}
