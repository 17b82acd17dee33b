// Stand-ins for the FPS controller asset's scripts that src/ names, with only the members it reads or sets.
// The player's gameplay, which is not here, is what sets them in the game.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public static bool increasehealth;
}

public class FPSRigidBodyWalker : MonoBehaviour
{
}

public class Ironsights : MonoBehaviour
{
    public static bool mycrouched;
}

public class CharacterDamage : MonoBehaviour
{
    // the enemies killed
    public static int counter;
}

public class AI : MonoBehaviour
{
    public static bool targetVisible;
}

public class HealthText : MonoBehaviour
{
    // the player's health, from 0 to 1
    public static float helathamount = 1;
}
