/*
 * Each time the object is enabled, copies the account email and password from
 * CreateAccount.CA.info into the two input fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Confirm : MonoBehaviour
{
    public InputField email;
    public InputField password;

    void OnEnable()
    {
        email.text = CreateAccount.CA.info.WbEmail;
        password.text = CreateAccount.CA.info.Password;
    }
}
