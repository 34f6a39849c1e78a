/*
 * Shows the player's points on a text label, counting up or down frame by frame toward each new
 * value after the first one. SetPoints sets a per-frame step and a target, and Update applies the
 * step until the target is reached. Two methods play the collect or no-collect star animations on
 * this object's Animator, which is fetched on first use.
 */
using UnityEngine;
using UnityEngine.UI;
using com.CYNORIX.GameManagerFramework.Base;

public class UserDataViewController : ScenePlug {
    private const string ANIM_COLLECT_STARS   = "Collect_Stars";
    private const string ANIM_NO_COLLECT_STARS= "NON_Collect_Stars";


    [RedNull] 
    public Text pointsText;

    private int initPoints;

    private int pointsToSum;

    private int initPointsToShow; 

    private int finishPointsToShow;


    private Animator _animator;
    private bool isFirstTime = true;

    protected override void OnSceneInit(BaseScene scene) {
		base.OnSceneInit(scene);
	}

	/// <summary>
	/// pointsToSum stays nonzero after the count ends, so the else branches keep writing the final
	/// value each frame.
	/// </summary>
	public void Update() {
		if(pointsToSum > 0) {
			if(initPointsToShow < finishPointsToShow) {
				initPointsToShow = initPointsToShow+pointsToSum;
				pointsText.text = initPointsToShow.ToString();
				// initPoints jumps to the target on the first step, so the next SetPoints counts
				// from the latest target.
				initPoints = finishPointsToShow;
			}
			else {
				pointsText.text =  finishPointsToShow.ToString();
			}
		}
		else if (pointsToSum < 0) {
			if(initPointsToShow > finishPointsToShow) {
				initPointsToShow = initPointsToShow+pointsToSum;
				pointsText.text = initPointsToShow.ToString();
				initPoints = finishPointsToShow;
			}
			else {
				pointsText.text =  finishPointsToShow.ToString();
			}
		}
		

	}

	public virtual void SetPoints(int points) {
		if(pointsText == null) {
			Debug.LogWarning("[UserDataViewController] pointsText == NULL");
			return;
		}

        if (isFirstTime) {
            initPoints = points;
            isFirstTime = false;

            pointsText.text = points.ToString();
        
        } else {

            SetPointsWithAnimation(initPoints, points, 1);
        }

	}

    public void DoAnimCollectStars()
    {
        if(_animator == null )
        {
            _animator = GetComponent<Animator>();
        }

        if(_animator != null)
        {
            _animator.Play(ANIM_COLLECT_STARS);
        }
    }

    public void DoAnimNoCollectStars()
    {
        if (_animator == null)
        {
            _animator = GetComponent<Animator>();
        }

        if (_animator != null)
        {
            _animator.Play(ANIM_NO_COLLECT_STARS);
        }
    }

	private void SetPointsWithAnimation (int pointsIni, int pointsFinish, float seconds) {
		initPointsToShow = initPoints;
		seconds = seconds * 60;     // Nº Frames a 60 fps
		// From 100 to 400 over 60 frames, total is 300/60 = 5 per frame; from 100 to 130 it is
		// 0.5, raised to a step of 1; a total of 2.5 is truncated to 2.
		float total = (pointsFinish - pointsIni) / seconds;

		pointsToSum = (int)total;
		if (total < 1 && total > 0) {
			pointsToSum = 1;
		}
		else if (total > -1 && total < 0) {
			pointsToSum = -1;
		}
        DoAnimCollectStars();
        finishPointsToShow = pointsFinish;
	}
}
