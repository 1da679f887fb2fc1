/// <summary>
/// A cipher of the game. Decrypt is the exact inverse of Encrypt. Letters a-z and A-Z shift inside
/// their own case and wrap round; every other character stays as it is.
/// </summary>
public abstract class Cipher
{
    public abstract string Encrypt(string text);
    public abstract string Decrypt(string text);
    public abstract string GetDescription();

    // Example: z shifted by 1 is a, and A shifted by -1 is Z.
    protected static char ShiftLetter(char character, int amount)
    {
        char first;
        if (character >= 'a' && character <= 'z')
        {
            first = 'a';
        }
        else if (character >= 'A' && character <= 'Z')
        {
            first = 'A';
        }
        else
        {
            return character;
        }
        return (char)(first + ((character - first + amount) % 26 + 26) % 26);
    }
}
