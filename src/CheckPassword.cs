using UnityEngine;
using System.Text.RegularExpressions;

public class CheckPassword : MonoBehaviour
{
    public static CheckPassword CP;

    void Awake()
    {
        CP = this;
    }

    //checks length of 6, a number, and a letter followed by returning a input error
    public string PasswordCheck(string passWord)
    {
        // if the string is less than 6 characters
        if (passWord.Length < 6)
        {
            return "Too Short";
        }
        string numbers = Regex.Replace(passWord, "[^0-9]", string.Empty);

        if (numbers.Length == 0)
        {
            return "No Numbers";
        }

        // Upper-casing first means lower-case letters count; only ASCII A-Z are matched.
        string letters = Regex.Replace(passWord.ToUpper(), "[^A-Z]+", string.Empty);

        if (letters.Length == 0)
        {
            return "No Letters";
        }

        return string.Empty;
    }
}
