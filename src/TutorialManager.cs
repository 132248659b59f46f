/*
 * Tracks the tutorial's state and shows one prompt dialog at a time. Start turns the tutorial on
 * only when the level object is named Level-1(Clone), and it hides all the dialogs. Each show
 * method hides the other two dialogs, slows or stops time, and sets its Dialog and has flags;
 * RaycasterScript reads those flags so that each prompt appears once. Each Ok method restores
 * normal time and hides its dialog.
 */
using UnityEngine;
using System;

public class TutorialManager : MonoBehaviour {

	public bool isPlayingTutorial;

	public bool hasJumped;
	public bool hasRotateRight;
	public bool hasRotateLeft;


	public bool JumpedDialog;
	public bool RotateRightDialog;
	public bool RotateLeftDialog;

	public GameObject rotateRightDialog;
	public GameObject rotateLeftDialog;
	public GameObject jumpDialog;
	
	void Start () 
	{
		if(GameObject.FindGameObjectWithTag("Level").name.Equals("Level-1(Clone)"))
		{
			isPlayingTutorial = true;
		}else
		{
		}

		rotateRightDialog.SetActive(false);
		rotateLeftDialog.SetActive(false);
		jumpDialog.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void hideAllTutorialMenus()
	{
		Time.timeScale = 1;
		rotateRightDialog.SetActive(false);
		rotateLeftDialog.SetActive(false);
		jumpDialog.SetActive(false);
	}

	public void showRotateRightDialog()
	{
		Time.timeScale = 0.1f;
		rotateRightDialog.SetActive(true);
		rotateLeftDialog.SetActive(false);
		jumpDialog.SetActive(false);
		RotateRightDialog = true;
		hasRotateRight = true;
	}
	public void showRotateLeftDialog()
	{
		Time.timeScale = 0.1f;
		rotateLeftDialog.SetActive(true);
		rotateRightDialog.SetActive(false);
		jumpDialog.SetActive(false);
		RotateLeftDialog = true;
		hasRotateLeft = true;
	}

	public void showJumpDialog()
	{
		// Time stops fully here, while the rotate prompts run at a tenth of normal speed.
		Time.timeScale = 0;
		rotateLeftDialog.SetActive(false);
		rotateRightDialog.SetActive(false);
		jumpDialog.SetActive(true);
		JumpedDialog = true;
		hasJumped = true;
	}

	public void OkJumpButton()
	{
		Time.timeScale = 1;
		jumpDialog.SetActive(false);
	}

	public void OkRotateRightButton()
	{
		Time.timeScale = 1;
		rotateRightDialog.SetActive(false);
	}

	public void OkRotateLeftButton()
	{
		Time.timeScale = 1;
		rotateLeftDialog.SetActive(false);
	}
	

}
