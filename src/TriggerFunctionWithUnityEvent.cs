using UnityEngine;
using UnityEngine.Events;

public class TriggerFunctionWithUnityEvent : MonoBehaviour
{
    public UnityEvent onTriggered; // Define a Unity event

    // Method to trigger the event
    public void Trigger()
    {
        // Throws if onTriggered is null; other scripts guard their events with ?.Invoke.
        onTriggered.Invoke(); // Call the event
    }
}
