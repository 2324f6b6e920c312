/*
 * Shows one team's score and whether that team is carrying the ball. Awake finds the "Ball" marker
 * and the "Text" label among its children and hides the marker. Setup then subscribes to one ball
 * and one goal; pressing any earlier pair is undone first, and OnDestroy undoes the last one.
 */
using SOLVEDEX;
using MinoVo;
using TMPro;
using UnityEngine;

public class BallImage : MonoBehaviour
{   
    private GameObject ballGo;
    private FootballBall cachedBall;
    private GoalBase cachedGoalBase;
    private TextMeshProUGUI scoreText;

    private void Awake()
    {
        var trans = transform;
        ballGo = trans.Find("Ball").gameObject;
        ballGo.SetActive(false);
        scoreText = trans.Find("Text").GetComponent<TextMeshProUGUI>();
    }

    private void OnDestroy()
    {
        UnsubscribeIfNeeded();
    }

    void UnsubscribeIfNeeded()
    {
        // Both references are set together in Setup, so checking both guards against running
        // before any Setup or twice in a row.
        if (cachedBall != null && cachedGoalBase != null)
        {
            cachedBall.OnBallTakenEvent -= OnBallTaken;
            cachedBall.OnBallLostEvent -= OnBallLost;
            cachedGoalBase.OnScoreChangedEvent -= OnScoreChanged;
            cachedGoalBase = null;
            cachedBall = null;
        }       
    }

    public void Setup(FootballBall ball, GoalBase goalBase)
    {
        UnsubscribeIfNeeded();

        // These are cached so the same handlers can be removed later from exactly these instances.
        cachedBall = ball;
        cachedGoalBase = goalBase;

        scoreText.text = "0";

        ball.OnBallTakenEvent += OnBallTaken;
        ball.OnBallLostEvent += OnBallLost;
        goalBase.OnScoreChangedEvent += OnScoreChanged;
    }

    void OnBallTaken(FootballBall ball)
    {
        // The marker appears only when the new carrier belongs to this goal's team. Any loss hides
        // it, whichever team had the ball.
        if (ball.Carrier.team == cachedGoalBase.Team)
        {
            ballGo.SetActive(true);
        }
    }

    void OnBallLost(FootballBall ball)
    {
        ballGo.SetActive(false);
    }

    void OnScoreChanged(GoalBase goalBase)
    {
        scoreText.text = goalBase.Score.ToString();        
    }
}
