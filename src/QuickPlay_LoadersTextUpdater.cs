/*
 * Binds the quick play settings UI to a settings manager: each frame it shows the manager's
 * current values in labels, then copies the slider, input field and dropdown values back into the
 * manager, and shows the map object that matches the map dropdown. Clicking the button toggles
 * between one and two players and relabels it.
 */
using UnityEngine;
using UnityEngine.UI;

public class quickPlay_LoadersTextUpdater : MonoBehaviour
{
	[Header("Objects")]
	public quickPlay_SettingsManager settingsManager;

	public Button twoPlayer;
	public Text twoPlayerTex;

	public Text playersMovementSpeedValueTex;
	public Slider playersMovementSpeedSli;

	public Text playersJumpHeightValueTex;
	public Slider playersJumpHeightSli;

	public Text ballMassValueTex;
	public Slider ballMassSli;

	public Text ballGravityScaleValueTex;
	public Slider ballGravityScaleSli;

	public InputField timeInSecondsInp;
	public Dropdown mapDro;

	public Dropdown characterSelectionDro;

	public GameObject map1;
	public GameObject map2;
	public GameObject map3;

	void Start()
	{
		// The listener is added once at start, so each click flips the player mode once.
		twoPlayer.onClick.AddListener(OneOrTwo);
	}

	void Update()
	{
		//qp local settings - for the loader
		playersMovementSpeedValueTex.text = settingsManager.playersMovementSpeed + "";
		// The label is set before the slider value is stored, so it shows the previous frame's
		// value and trails the slider by one frame.
		settingsManager.playersMovementSpeed = playersMovementSpeedSli.value;

		playersJumpHeightValueTex.text = settingsManager.playersJumpHeight + "";
		settingsManager.playersJumpHeight = playersJumpHeightSli.value;

		ballMassValueTex.text = settingsManager.ballMass + "";
		settingsManager.ballMass = ballMassSli.value;

		ballGravityScaleValueTex.text = settingsManager.ballGravityScale + "";
		settingsManager.ballGravityScale = ballGravityScaleSli.value;

		float timeInSeconds;
		// Text that fails to parse, such as an empty field, keeps the previous time.
		if (float.TryParse(timeInSecondsInp.text, out timeInSeconds))
		{
			settingsManager.timeInSeconds = timeInSeconds;
		}
		settingsManager.map = mapDro.value;

		//activate the map gameObject matching the map drop down value
		if (mapDro.value == 0)
		{
			// Value 0 hides all three maps, and values 1 to 3 show map1 to map3; any other value
			// leaves their states unchanged.
			map1.SetActive(false);
			map2.SetActive(false);
			map3.SetActive(false);
		}
		else if (mapDro.value == 1)
		{
			map1.SetActive(true);
			map2.SetActive(false);
			map3.SetActive(false);
		}
		else if (mapDro.value == 2)
		{
			map1.SetActive(false);
			map2.SetActive(true);
			map3.SetActive(false);
		}
		else if (mapDro.value == 3)
		{
			map1.SetActive(false);
			map2.SetActive(false);
			map3.SetActive(true);
		}

		//character selection drop down
		settingsManager.character = characterSelectionDro.value;
	}

	private void OneOrTwo()
	{
		//flip settings manager value on button press, change text
		if (!settingsManager.players2)
		{
			settingsManager.players2 = true;
			// The label names the mode just switched to.
			twoPlayerTex.text = "Two Player";
		}
		else
		{
			settingsManager.players2 = false;
			twoPlayerTex.text = "One Player";
		}
	}
}
