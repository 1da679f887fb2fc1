public class ShiftByValueOfPreviousLetter : Cipher
{
    // Each letter moves forward by the alphabet value (a or A = 1 ... z or Z = 26) of the plain
    // character before it. The first character, and a letter after a non-letter, stay.
    // Example: "abc" becomes "ace".
    public override string Encrypt(string text)
    {
        char[] characters = text.ToCharArray();
        for (int i = 1; i < characters.Length; i++)
        {
            characters[i] = ShiftLetter(text[i], LetterValue(text[i - 1]));
        }
        return new string(characters);
    }

    // Goes left to right, so the character before is always already decrypted.
    public override string Decrypt(string text)
    {
        char[] characters = text.ToCharArray();
        for (int i = 1; i < characters.Length; i++)
        {
            characters[i] = ShiftLetter(characters[i], -LetterValue(characters[i - 1]));
        }
        return new string(characters);
    }

    // Zero for a non-letter, which leaves the next letter where it is.
    private static int LetterValue(char character)
    {
        char lower = char.ToLowerInvariant(character);
        return lower >= 'a' && lower <= 'z' ? lower - 'a' + 1 : 0;
    }

    public override string GetDescription()
    {
        return "Shift each letter by the value of the letter before it";
    }
}
