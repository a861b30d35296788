/*
 * Fills a shared tooltip with the upgrade status of speed or jump while the pointer is over an
 * upgrade. It reads the current and maximum multipliers from the season_GlobalVariableManager
 * found by name in Start. The costs it shows, 2, 4 and 6 points, match the prices
 * season_UpgradeManager charges for each tier.
 */
using UnityEngine;
using UnityEngine.UI;

public class season_UpgradesToolTip : MonoBehaviour
{
    [Header("Objects")]
    public season_ToolTip toolTipScript;
    public Text toolTipText;
    public RectTransform toolTipTra;

    public season_GlobalVariableManager globalVariableManager;

    void Start()
    {
        globalVariableManager = GameObject.Find("season_GlobalVariableManager").GetComponent<season_GlobalVariableManager>();
    }

    /// <summary>
    /// Object picks the stat and must be exactly "Speed" or "Jump"; any other value still moves the
    /// tooltip but leaves its text as it was.
    /// </summary>
    public void MouseOver(string Object)
    {
        toolTipTra.localPosition = new Vector2(-5, -2);

        if (Object == "Speed")
        {
            // Equal current and max means the player is on the top unlocked tier, so the next
            // purchase is offered. The multipliers are quarter steps, which are exact in float, so
            // == matches; for example, max 1.25 shows "Costs 4 Upgrade Points".
            if(globalVariableManager.current_MovementSpeed == globalVariableManager.max_MovementSpeed)
            {
                if(globalVariableManager.max_MovementSpeed == 1)
                {
                    toolTipText.text = "Costs 2 Upgrade Points";
                }
                else if (globalVariableManager.max_MovementSpeed == 1.25f)
                {
                    toolTipText.text = "Costs 4 Upgrade Points";
                }
                else if (globalVariableManager.max_MovementSpeed == 1.5f)
                {
                    toolTipText.text = "Costs 6 Upgrade Points";
                }
                else if (globalVariableManager.max_MovementSpeed == 2)
                {
                    toolTipText.text = "Max Upgrade";
                }
            }
            else if(globalVariableManager.current_MovementSpeed != globalVariableManager.max_MovementSpeed)
            {
                // In season_UpgradeManager, current differs from max only after a downgrade, and
                // stepping back up to max costs no points.
                toolTipText.text = "Already Bought it";
            }
        }
        else if(Object == "Jump")
        {
            if (globalVariableManager.current_JumpHeight == globalVariableManager.max_JumpHeight)
            {
                if (globalVariableManager.max_JumpHeight == 1)
                {
                    toolTipText.text = "Costs 2 Upgrade Points";
                }
                else if (globalVariableManager.max_JumpHeight == 1.25f)
                {
                    toolTipText.text = "Costs 4 Upgrade Points";
                }
                else if (globalVariableManager.max_JumpHeight == 1.5f)
                {
                    toolTipText.text = "Costs 6 Upgrade Points";
                }
                else if (globalVariableManager.max_JumpHeight == 2)
                {
                    toolTipText.text = "Max Upgrade";
                }
            }
            else if (globalVariableManager.current_JumpHeight != globalVariableManager.max_JumpHeight)
            {
                toolTipText.text = "Already Bought it";
            }
        }

        Debug.Log("OnMouseOver");
    }
}
