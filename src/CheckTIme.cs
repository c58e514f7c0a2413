using UnityEngine;

public class CheckTime : MonoBehaviour
{
    public static CheckTime CT;
    void Awake()
    {
        CT = this;
    }

    /// <summary>
    /// True once more than 15 minutes have passed since the failed attempt, judged on the local
    /// clock.
    /// </summary>
    public bool Over15MinutesCheck(string failedTime)
    {
        //seperate by day and time
        string[] tempDateTime = failedTime.Split(new char[0]);

        string tDay = tempDateTime[0];
        string tTime = tempDateTime[1];

        //seperate time out by hour and minute
        string[] minSplit = tTime.Split(':');

        // The hour is read on the 24-hour clock, so an AM/PM part counts.
        int iHour = System.DateTime.Parse(failedTime).Hour;
        int iMinute = int.Parse(minSplit[1]);

        print("date = " + tDay);
        print("time = " + tTime);

        System.DateTime time = System.DateTime.Now;

        //seperate by day and time
        string[] nowDateTime = time.ToString().Split(new char[0]);

        string nDay = nowDateTime[0];
        string nTime = nowDateTime[1];

        //seperate time out by hour and minute
        string[] minNowSplit = nTime.Split(':');

        int nHour = time.Hour;
        int nMinute = int.Parse(minNowSplit[1]);

        //if days don't match, then just return as true

        if (tDay != nDay)
        {
            print("later day");
            return true;
        }

        //are they in the same hour  ( 3:50 - 3:10)
        if (nHour == iHour)
        {
            print("same hour");
            // Strictly more than 15 minutes, so 3:10 to 3:25 still fails.
            if (nMinute - iMinute > 15)
            {
                print("more than 15");
                return true;
            }
        }

        // else the hour of the check is later then the hour of the initial input attempt
        else if(nHour > iHour)
        {
            print("later hour");
            // Spans hours in minutes: 3:50 to 4:06 gives 60 + 6 - 50 = 16, which passes.
            if ((nHour - iHour) * 60 + nMinute - iMinute > 15)
            {
                print("more than 15_2");
                return true;
            }
        }

        return false;
    }
}
