/*
 * Lets the player pick a team and enter a name and an age. Start loads the team list, names each
 * child of the country widget after one entry, restores a saved name and age option, and shows the
 * current team. The arrows and flag buttons change GameConstants.mySelectedTeam. The next button
 * saves the name, age and team, then closes the menu half a second later.
 */
using UnityEngine;
using System;

public class TeamSelectionMenuListener : MonoBehaviour {

public UISprite team1Logo;

/// <summary>
/// Arrow position in arrayOfTeamLogo; it starts at 0 even when the saved team is another entry.
/// </summary>
private int indexOfTeam1;
//array of stings

private string[] arrayOfTeamLogo;
private string prevSelectedTeam;
public UILabel teamName;
public Material playerUniform;

public UILabel nameLabel;
public UILabel ageLabel;
public UILabel status;

public UIToggle option1;
public UIToggle option2;
public UIToggle option3;

string name;
int age; 

public GameObject closeBtn;
public Transform CountryWidget;
/// <summary>
/// Counts the children in Start, so the widget must not have more children than the array has
/// entries.
/// </summary>
int uiflag = 0;
	

	// Use this for initialization
	void Start () 
	{
		GameConstants.loadMySelectedTeam();
		prevSelectedTeam = GameConstants.mySelectedTeam;
		arrayOfTeamLogo = ControllerScript.getArrayOfTeams();
		foreach (Transform child in CountryWidget)
		{
			child.name = arrayOfTeamLogo[uiflag];
			child.GetComponent<UISprite>().spriteName = arrayOfTeamLogo[uiflag];
			child.GetComponent<UIButton>().normalSprite =arrayOfTeamLogo[uiflag];
			uiflag ++;
		}
		if(GameConstants.getPlayerName()!= string.Empty)
		{
			nameLabel.text = GameConstants.getPlayerName();
			// Stored ages 1 and 2 select their own options; any other value selects option3.
			if(GameConstants.getPlayerAge()==1)
			{
				option1.value = true;
			}
			else if(GameConstants.getPlayerAge()==2)
			{
				option2.value = true;
			}else
			{
				option3.value = true;
			}
		}
		else
		{
			// When no player name is stored, the close button is removed, so the screen can then
			// be left only through the next button.
			Destroy(closeBtn);
		}
		// A team that is not stored yet is replaced by the first entry.
		if(string.IsNullOrEmpty(GameConstants.mySelectedTeam))
		{
			GameConstants.mySelectedTeam = arrayOfTeamLogo[0];
		}
		team1Logo.spriteName = GameConstants.mySelectedTeam;
	}

    void OnClick()
    {
    	if (gameObject.name.Equals("DownArrow_1"))
    	{
    	}else if(gameObject.name.Equals("UpArrow_1"))
    	{
    	}else if(gameObject.name.Equals("StartButton"))
    	{
    	}else if(gameObject.name.Equals("BackButton"))
    	{
    	}
    }
   

	public void downArrowClicked()
	{
		// Steps forward and wraps: with 5 teams, index 4 becomes 5, which resets to 0.
		if((++indexOfTeam1) >= arrayOfTeamLogo.Length)
			indexOfTeam1 = 0;
		Debug.Log("idnex2"+indexOfTeam1);

		team1Logo.spriteName = arrayOfTeamLogo[indexOfTeam1 % arrayOfTeamLogo.Length];
		GameConstants.mySelectedTeam = arrayOfTeamLogo[indexOfTeam1 % arrayOfTeamLogo.Length];
		// Shrinks the logo to zero and scales it back to full size over 0.05 s, so each change is
		// animated.
		team1Logo.gameObject.transform.localScale =  Vector3.zero;
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1, "Time",0.05f));
		
	}

	public void upArrowClicked()
	{
		// Steps back and wraps: index 0 becomes -1, which resets to the last entry.
		if((--indexOfTeam1) < 0)
			indexOfTeam1 = arrayOfTeamLogo.Length - 1;

		team1Logo.spriteName = arrayOfTeamLogo[indexOfTeam1 % arrayOfTeamLogo.Length];
		GameConstants.mySelectedTeam = arrayOfTeamLogo[indexOfTeam1 % arrayOfTeamLogo.Length];
		team1Logo.gameObject.transform.localScale =  Vector3.zero;
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1, "Time",0.05f,"EaseType","easeOutBounce"));
	}


	public void backButtonClicked(int backButton)
	{
	}

	public void nextButtonClicked()
	{
		if(nameLabel.text != string.Empty)
		{
			name = nameLabel.text;
			PlayerPrefs.SetString("playerName", name);
		}else
		{
			name ="Name";
			PlayerPrefs.SetString ("playerName", name);
		}
		// The chosen age option (1, 2 or 3) is stored beside the name, where Start restores it from.
		age = option1.value ? 1 : option2.value ? 2 : 3;
		PlayerPrefs.SetInt("playerAge", age);
		GameConstants.saveMySelectedTeam();
		Debug.Log(GameConstants.mySelectedTeam);

		status.text = "updated";
		// Shows the status for half a second, then destroy, called by name, removes the menu's
		// root.
		Invoke("destroy",0.5f);
	}
	void destroy()
	{
		Destroy((gameObject.transform.root).gameObject);
	}

	/// <summary>
	/// Takes the clicked flag's name, which Start set to a team entry. It is stored in
	/// GameConstants but not saved here.
	/// </summary>
	public void sliderFlagButtonClicked(GameObject flag)
	{
		team1Logo.spriteName  = flag.name;
		teamName.text = flag.name;
		GameConstants.mySelectedTeam = flag.name;
	}

	/// <summary>
	/// Both alert handlers end in OpenSelectionMenu; only confirm saves the team first.
	/// </summary>
	private void  AlertDialogConfirmButtonClicked()
    {
    	GameConstants.saveMySelectedTeam();
    	OpenSelectionMenu();
    }

    private void AlertDialogCancelButtonClicked()
    {
    	OpenSelectionMenu();
    }

    public void OncloseButtonClick()
	{
		Instantiate(Resources.Load("Menus/SettingMenu"));
		Destroy((gameObject.transform.root).gameObject);
	}

    private void OpenSelectionMenu()
    {
		Instantiate(Resources.Load("Menus/MainMenu"));

		if(GameObject.FindGameObjectWithTag("TutorGuide") != null)
		{
		}
		Destroy((gameObject.transform.root).gameObject);
	}

	private void OnDestroy()
	{
		Debug.Log("Removed From Listener");
	}
}
