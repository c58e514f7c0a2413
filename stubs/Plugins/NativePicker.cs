// Stand-in for the NativePicker plug-in (native date picker); PickDate/Cancel let the start program act as the user.
using System;
using UnityEngine;

public class NativePicker
{
	static NativePicker instance;

	public static NativePicker Instance
	{
		get
		{
			if (instance == null)
				instance = new NativePicker();
			return instance;
		}
	}

	// Called by the picker's done button.
	public Action _doneButton;

	Action<long> onSelect;
	Action onCancel;

	public void ShowDatePicker(Rect screenRect, Action<long> onSelect, Action onCancel)
	{
		this.onSelect = onSelect;
		this.onCancel = onCancel;
		StandIn.Record("date picker: shown at (" + screenRect.x + ", " + screenRect.y + ", " + screenRect.width + ", " + screenRect.height + ")");
	}

	public void HidePicker()
	{
		onSelect = null;
		onCancel = null;
		StandIn.Record("date picker: hidden");
	}

	// The picker's value is the date as Unix seconds at midnight UTC.
	public static DateTime ConvertToDateTime(long val)
	{
		return DateTimeOffset.FromUnixTimeSeconds(val).UtcDateTime;
	}

	// The user picks a date: the select callback gets its value. False when no picker is shown.
	public bool PickDate(DateTime date)
	{
		if (onSelect == null)
		{
			StandIn.Record("date picker: not shown, cannot pick " + date.ToString("yyyy-MM-dd"));
			return false;
		}
		long val = new DateTimeOffset(DateTime.SpecifyKind(date.Date, DateTimeKind.Utc)).ToUnixTimeSeconds();
		StandIn.Record("date picker: picked " + date.ToString("yyyy-MM-dd"));
		onSelect(val);
		return true;
	}

	// The user cancels: the cancel callback runs and the picker closes. False when no picker is shown.
	public bool Cancel()
	{
		if (onCancel == null)
		{
			StandIn.Record("date picker: not shown, cannot cancel");
			return false;
		}
		Action cancel = onCancel;
		onSelect = null;
		onCancel = null;
		StandIn.Record("date picker: cancelled");
		cancel();
		return true;
	}
}
