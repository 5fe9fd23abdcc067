/*
 * Holds two notification plates side by side. Each setter fills one plate and then activates it; a
 * pair that only gets a left entry leaves its right plate untouched.
 */
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;


public class NotificationsPairPlate : MonoBehaviour
{
    [SerializeField]
    protected NotificationPlate leftPlate;

    [SerializeField]
    protected NotificationPlate rightPlate;


    public void SetLeftPlate(INotification notification)
    {
        leftPlate.SetNotification(notification);
        leftPlate.SetActive(true);
    }

    public void SetRightPlate(INotification notification)
    {
        rightPlate.SetNotification(notification);
        rightPlate.SetActive(true);
    }
}
