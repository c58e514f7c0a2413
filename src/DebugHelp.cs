/*
 * Counts log messages by calling class for viewing in the inspector. AddLog names the caller from
 * stack frame 1, the method that called it, then bumps a matching entry or adds a new one with
 * count 1. Update rebuilds logsFilter every frame with the entries whose class, method or message
 * contains filter, and empties it when filter is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

[System.Serializable]
public class LogObject
{
	public string script;
	public string function;
	public string log;
	public int called;
	
	public LogObject (string scriptName, string functionName, string logName)
	{
		script = scriptName;
		function = functionName;
		log = logName;
	}
}

public class DebugHelp : MonoBehaviour 
{
	public string filter;
	public List<LogObject> logsFilter = new List<LogObject>();
	public List<LogObject> logs = new List<LogObject>();

	public void AddLog(string logName)
	{
		
		StackTrace stackTrace = new StackTrace();           // get call stack

		string name = stackTrace.GetFrame(1).GetMethod().Name;
		string scriptName = stackTrace.GetFrame(1).GetMethod().DeclaringType.ToString();
		print("sc = "+scriptName);

		print("stacktrace type = "+stackTrace.GetFrame(1).GetFileName());

		LogObject tempLog = new LogObject(scriptName, name, logName);

		foreach(LogObject log in logs)
		{
			// The method name is not compared, so one message sent from two methods of a class
			// shares the first entry.
			if(log.script == tempLog.script && log.log == tempLog.log)
			{
				log.called+=1;
				return;
			}
		}
		
		tempLog.called +=1;
		logs.Add(tempLog);
	
	}

	void Update()
	{
		if(filter!=string.Empty)
		{
			logsFilter.Clear();
			logsFilter = GetFiltered();
		}
		else
		{
			logsFilter.Clear();
		}
	}

	public List<LogObject> GetFiltered()
	{
		List<LogObject> tempLogs = new List<LogObject>();
		for(int i = 0; i < logs.Count; i++)
		{
			if(logs[i].script.Contains(filter)||logs[i].function.Contains(filter)||logs[i].log.Contains(filter))
			{
				tempLogs.Add(logs[i]);
			}
		}
		return tempLogs;
	}
}
