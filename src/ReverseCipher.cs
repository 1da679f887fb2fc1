public class ReverseCipher : Cipher
{
    // Reversing twice gives the text back, so both directions do the same.
    public override string Encrypt(string text)
    {
        char[] characters = text.ToCharArray();
        System.Array.Reverse(characters);
        return new string(characters);
    }

    public override string Decrypt(string text)
    {
        return Encrypt(text);
    }

    public override string GetDescription()
    {
        return "Reverse the text";
    }
}
