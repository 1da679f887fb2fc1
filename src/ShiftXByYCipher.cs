public class ShiftXByYCipher : Cipher
{
    // x is a position counted from 1; y is how far that letter shifts.
    private int x;
    private int y;

    public ShiftXByYCipher(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public override string Encrypt(string text)
    {
        return ShiftAt(text, y);
    }

    public override string Decrypt(string text)
    {
        return ShiftAt(text, -y);
    }

    // A text shorter than x stays as it is.
    private string ShiftAt(string text, int amount)
    {
        if (text.Length < x)
        {
            return text;
        }
        char[] characters = text.ToCharArray();
        characters[x - 1] = ShiftLetter(characters[x - 1], amount);
        return new string(characters);
    }

    public override string GetDescription()
    {
        return "Shift letter " + x + " by " + y;
    }
}
