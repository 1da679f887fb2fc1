/// <summary>
/// Shifts every letter by x places within its case, wrapping round, and Decrypt shifts by -x;
/// non-letters stay. With x = 1, "Az!" encrypts to "Ba!".
/// </summary>
public class ShiftAllByXCipher : Cipher
{
    private int x;

    public ShiftAllByXCipher(int x)
    {
        this.x = x;
    }

    public override string Encrypt(string text)
    {
        return ShiftAll(text, x);
    }

    public override string Decrypt(string text)
    {
        return ShiftAll(text, -x);
    }

    private string ShiftAll(string text, int amount)
    {
        char[] characters = text.ToCharArray();
        for (int i = 0; i < characters.Length; i++)
        {
            characters[i] = ShiftLetter(characters[i], amount);
        }
        return new string(characters);
    }

    public override string GetDescription()
    {
        return "Shift all letters by " + x;
    }
}
