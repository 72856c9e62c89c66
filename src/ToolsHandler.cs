using UnityEngine;
using System.Collections;

// The script on a tool the truck can tow; JControlledCar only looks it up.
public class ToolsHandler : MonoBehaviour {
}
