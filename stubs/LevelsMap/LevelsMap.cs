// Stand-in for the level-map plug-in: the map menu's levels. Level 1 is open and each later level opens once the
// one before it is completed. Clicking an open level raises LevelSelected when confirmation is on, else LevelReached.
using System;
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public class LevelReachedEventArgs : EventArgs
	{
		public int Number { get; private set; }
		public LevelReachedEventArgs(int number) { Number = number; }
	}

	public class LevelsMap : MonoBehaviour
	{
		public static event EventHandler<LevelReachedEventArgs> LevelSelected;
		public static event EventHandler<LevelReachedEventArgs> LevelReached;
		static LevelsMap current;
		public bool IsConfirmationEnabled = true;

		void Awake() { current = this; }

		public static bool GetIsConfirmationEnabled() => current != null && current.IsConfirmationEnabled;

		public static void CompleteLevel(int number)
		{
			PlayerPrefs.SetInt("LevelCompleted" + number, 1);
			PlayerPrefs.Save();
		}

		public static bool IsLevelOpen(int number) => number == 1 || PlayerPrefs.GetInt("LevelCompleted" + (number - 1), 0) == 1;

		/// The inspector's confirmation switch.
		public void ToggleConfirmation() { IsConfirmationEnabled = !IsConfirmationEnabled; }

		/// A click on level N.
		public void OnLevelClick(int number)
		{
			if (!IsLevelOpen(number))
			{
				Debug.Log("Level " + number + " is locked");
				return;
			}
			var e = new LevelReachedEventArgs(number);
			if (IsConfirmationEnabled) LevelSelected?.Invoke(this, e);
			else LevelReached?.Invoke(this, e);
		}
	}
}
