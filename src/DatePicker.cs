/*
 * Opens a native date picker and hands the result to CreateAccount's date-of-birth check. A pick
 * writes the date to the label as yyyy-MM-dd and checks it; a cancel writes canceled. The done
 * button, wired in Start, hides the picker and checks the last value again.
 */
using UnityEngine;
using UnityEngine.UI;

public class DatePicker : MonoBehaviour {

	public Text dateText;
	public string debugDate;
	
	private string selectedDate = "N/A";
	
	void Start () {
		
		NativePicker.Instance._doneButton = HidePicker;
	}

	Rect toScreenRect(Rect rect) {
		Vector2 p1 = new Vector2(rect.x, rect.y);
		Vector2 p2 = p1 + new Vector2(rect.width, rect.height);
		p1 = GUIUtility.GUIToScreenPoint(p1);
		p2 = GUIUtility.GUIToScreenPoint(p2);
		return new Rect(p1.x, p1.y, p2.x - p1.x, p2.y - p1.y);
	}

	public void ShowDatePicker() {


		print("ShowDatePicker()");
		float width = Screen.width / 2;
		// The division is done in integers first: a 1080-wide screen gives a 540 by 77 popup at x
		// 270.
		float height = Screen.width / 14;
		Rect popupPos = new Rect((Screen.width - width)/2, height, width, height);
		
		NativePicker.Instance.ShowDatePicker (toScreenRect(popupPos), (val) =>
		                                       {
			selectedDate = NativePicker.ConvertToDateTime(val).ToString("yyyy-MM-dd");
			dateText.text = selectedDate;
			CreateAccount.CA.DateOfBirthCheck(selectedDate);

			return;
		}, () => {
			//do stuff when picker was cancelled
			selectedDate = "canceled";
			dateText.text = selectedDate;
			
			return;
		});
	}
	public void HidePicker()
	{
		print("HidePicker!!!");
		
		NativePicker.Instance.HidePicker ();
		print("selected date = "+selectedDate);
		
		CreateAccount.CA.DateOfBirthCheck(selectedDate);


	}
}
