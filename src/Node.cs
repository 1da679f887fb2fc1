using UnityEngine;

/// <summary>
/// A node of the network. The scene sets its parent (null for the center), whether it is the
/// center, whether it is unlocked and its cipher.
/// </summary>
public class Node : MonoBehaviour
{
    public Node parent;
    public bool isCenter;
    public bool isUnlocked;
    public Cipher cipher;

    public bool IsUnlocked()
    {
        return isUnlocked;
    }

    public string GetCipherDescription()
    {
        return cipher.GetDescription();
    }
}
