// Stand-in for the UnityAndroidExtras plugin (native Android alerts and toasts): a plain stand-in
// that prints what the phone would show, as "PHONE ALERT: <message> [<button>]" and
// "PHONE TOAST: <message>".
using UnityEngine;

public class UnityAndroidExtras {
    static readonly UnityAndroidExtras theInstance = new UnityAndroidExtras();

    public static UnityAndroidExtras instance {
        get { return theInstance; }
    }

    public void alert(string message, string button) {
        Engine.Print("PHONE ALERT: " + message + " [" + button + "]");
    }

    // length: 0 short, 1 long, as Android's Toast lengths.
    public void makeToast(string message, int length) {
        Engine.Print("PHONE TOAST: " + message);
    }
}
