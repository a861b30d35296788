using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Season upgrade screen. It holds no state of its own and reads and writes everything through
/// season_GlobalVariableManager.
/// </summary>
public class season_UpgradeManager : MonoBehaviour
{
    [Header("Objects")]
    public Button movementSpeed_Downgrade;
    public Button movementSpeed_Upgrade;

    public Button jumpHeight_Downgrade;
    public Button jumpHeight_Upgrade;

    public Text movementSpeedAmount;
    public Text jumpHeightAmount;
    public Text pointsLeft;

    public season_GlobalVariableManager globalVariable;

    // Start is called before the first frame update
    void Start()
    {
        movementSpeed_Downgrade.onClick.AddListener(MovementSpeedDownGrade);
        movementSpeed_Upgrade.onClick.AddListener(MovementSpeedUpGrade);

        // The manager is looked up by its exact GameObject name. If that object is renamed, Find
        // returns null, this line throws, and Update then throws every frame.
        globalVariable = GameObject.Find("season_GlobalVariableManager").GetComponent<season_GlobalVariableManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // The labels are refreshed every frame, so the click handlers only change the manager's
        // values and never touch the text.
        pointsLeft.text = "Upgrade Points Left = " + globalVariable.upgrade_PointsLeft;
        movementSpeedAmount.text = "x" + globalVariable.current_MovementSpeed;
        jumpHeightAmount.text = "x" + globalVariable.current_JumpHeight;
    }

    public void MovementSpeedDownGrade()
    {
        // Steps down one tier (x2 to x1.5, else by 0.25) and stops at the x1 floor. Quarter steps
        // are exact in float, so 1.25 - 0.25 compares equal to 1.
        if(globalVariable.current_MovementSpeed != 1)
        {
            globalVariable.current_MovementSpeed -= globalVariable.current_MovementSpeed == 2 ? 0.5f : 0.25f; 
        }
    }

    /// <summary>
    /// Tiers go x1, x1.25, x1.5, x2 and cost 2, 4 and 6 points, 12 in all. max_MovementSpeed
    /// records the highest tier bought, and raising current back up to it is free. Only one branch
    /// runs per click, so each click moves at most one tier.
    /// </summary>
    public void MovementSpeedUpGrade()
    {
        //Upgrade points system
        //Currently we are at x1 speed (default) and can upgrade to x1.25 for 2 upgrade points
        if (globalVariable.max_MovementSpeed == 1 && globalVariable.current_MovementSpeed == 1)
        {
            // Points are deducted only when a purchase goes through. With too few points nothing
            // changes apart from the log line.
            if(globalVariable.upgrade_PointsLeft >= 2)
            {
                Debug.Log("Upgrading from x1 to x1.25");
                globalVariable.max_MovementSpeed = 1.25f;
                globalVariable.current_MovementSpeed = 1.25f;

                //Change the upgrade points 
                globalVariable.upgrade_PointsLeft = globalVariable.upgrade_PointsLeft - 2;
            }
            else
            {
                Debug.Log("You do not have enough points");
            }
        }

        //Now we are at x1 speed but have x1.25 speed unlocked and can upgrade back to x1.25
        else if(globalVariable.max_MovementSpeed > 1 && globalVariable.current_MovementSpeed == 1)
        {
            // A tier already bought is re-selected at no cost, because max_MovementSpeed is above
            // current.
            globalVariable.current_MovementSpeed = 1.25f;
        }

        //Now we are at x1.25 speed and can upgrade to x1.5 for 4 upgrade points
        else if (globalVariable.max_MovementSpeed == 1.25f && globalVariable.current_MovementSpeed == 1.25f)
        {
            if (globalVariable.upgrade_PointsLeft >= 4)
            {
                Debug.Log("Upgrading from x1.25 to x1.5");
                globalVariable.max_MovementSpeed = 1.5f;
                globalVariable.current_MovementSpeed = 1.5f;

                //Change the upgrade points 
                globalVariable.upgrade_PointsLeft = globalVariable.upgrade_PointsLeft - 4;
            }
            else
            {
                Debug.Log("You do not have enough points");
            }
        }

        //Now we are at x1.25 speed but have x1.5 speed unlocked and can upgrade back to x1.5
        else if (globalVariable.max_MovementSpeed > 1.25f && globalVariable.current_MovementSpeed == 1.25f)
        {
            globalVariable.current_MovementSpeed = 1.5f;
        }

        //Now we are at x1.5 speed and can upgrade to x2 for 6 upgrade points
        else if (globalVariable.max_MovementSpeed == 1.5f && globalVariable.current_MovementSpeed == 1.5f)
        {
            if (globalVariable.upgrade_PointsLeft >= 6)
            {
                Debug.Log("Upgrading from x1.5 to x2");
                globalVariable.max_MovementSpeed = 2f;
                globalVariable.current_MovementSpeed = 2f;

                //Change the upgrade points 
                globalVariable.upgrade_PointsLeft = globalVariable.upgrade_PointsLeft - 6;
            }
            else
            {
                Debug.Log("You do not have enough points");
            }
        }

        //Now we are at x1.5 speed but have x2 speed unlocked and can upgrade back to x2
        else if (globalVariable.max_MovementSpeed > 1.5f && globalVariable.current_MovementSpeed == 1.5f)
        {
            globalVariable.current_MovementSpeed = 2f;
        }

    }

    /// <summary>
    /// Same tier steps and x1 floor as MovementSpeedDownGrade.
    /// </summary>
    public void JumpHeightDownGrade()
    {
        if (globalVariable.current_JumpHeight != 1)
        {
            globalVariable.current_JumpHeight -= globalVariable.current_JumpHeight == 2 ? 0.5f : 0.25f;
        }
    }

    /// <summary>
    /// Same tier table and prices as MovementSpeedUpGrade. A price change has to be made in both
    /// methods and in the texts of season_UpgradesToolTip.
    /// </summary>
    public void JumpHeightUpGrade()
    {
        //Upgrade points system
        //Currently we are at x1 jump height (default) and can upgrade to x1.25 for 2 upgrade points
        if (globalVariable.max_JumpHeight == 1 && globalVariable.current_JumpHeight == 1) 
        {
            if (globalVariable.upgrade_PointsLeft >= 2)
            {
                Debug.Log("Upgrading from x1 to x1.25");
                globalVariable.max_JumpHeight = 1.25f;
                globalVariable.current_JumpHeight = 1.25f;

                //Change the upgrade points 
                globalVariable.upgrade_PointsLeft = globalVariable.upgrade_PointsLeft - 2;
            }
            else
            {
                Debug.Log("You do not have enough points");
            }
        }

        //Now we are at x1 jump height but have x1.25 jump height unlocked and can upgrade back to x1.25
        else if (globalVariable.max_JumpHeight > 1 && globalVariable.current_JumpHeight == 1)
        {
            globalVariable.current_JumpHeight = 1.25f;
        }

        //Now we are at x1.25 jump height and can upgrade to x1.5 for 4 upgrade points
        else if (globalVariable.max_JumpHeight == 1.25f && globalVariable.current_JumpHeight == 1.25f)
        {
            if (globalVariable.upgrade_PointsLeft >= 4)
            {
                Debug.Log("Upgrading from x1.25 to x1.5");
                globalVariable.max_JumpHeight = 1.5f;
                globalVariable.current_JumpHeight = 1.5f;

                //Change the upgrade points 
                globalVariable.upgrade_PointsLeft = globalVariable.upgrade_PointsLeft - 4;
            }
            else
            {
                Debug.Log("You do not have enough points");
            }
        }

        //Now we are at x1.25 jump height but have x1.5 jump height unlocked and can upgrade back to x1.5
        else if (globalVariable.max_JumpHeight > 1.25f && globalVariable.current_JumpHeight == 1.25f)
        {
            globalVariable.current_JumpHeight = 1.5f;
        }

        //Now we are at x1.5 jump height and can upgrade to x2 for 6 upgrade points
        else if (globalVariable.max_JumpHeight == 1.5f && globalVariable.current_JumpHeight == 1.5f)
        {
            if (globalVariable.upgrade_PointsLeft >= 6)
            {
                Debug.Log("Upgrading from x1.5 to x2");
                globalVariable.max_JumpHeight = 2f;
                globalVariable.current_JumpHeight = 2f;

                //Change the upgrade points 
                globalVariable.upgrade_PointsLeft = globalVariable.upgrade_PointsLeft - 6;
            }
            else
            {
                Debug.Log("You do not have enough points");
            }
        }

        //Now we are at x1.5 jump height but have x2 jump height unlocked and can upgrade back to x2
        else if (globalVariable.max_JumpHeight > 1.5f && globalVariable.current_JumpHeight == 1.5f)
        {
            globalVariable.current_JumpHeight = 2f;
        }

    }
}
