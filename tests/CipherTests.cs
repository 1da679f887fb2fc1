/*
 * Checks the ciphers in two ways: through scenes replayed with typed input, reading back the
 * result and cipher-list labels, and by calling the cipher classes directly. Every encryption is
 * paired with its decryption, and the expected strings pin down the letter arithmetic.
 */
using Xunit;

public class CipherTests
{
    [Fact]
    public void HowToPlayTesterEncryptsAndDecryptsWithItsCipher()
    {
        // The letter a stays because nothing comes before it, b moves by a's 1 to c, and c moves
        // by b's 2 to e; the wait runs a frame before the labels are read.
        Game.Play("HowToPlayScene", "type EncryptionInput abc", "type DecryptionInput ace", "wait 0.02");
        Assert.Equal("Encrypted text: ace", Game.Text("EncryptionResult"));
        Assert.Equal("Decrypted text: abc", Game.Text("DecryptionResult"));
        Assert.Equal("Cipher list:\nShift each letter by the value of the letter before it\n", Game.Text("CipherList"));
    }

    [Fact]
    public void ConsoleChainDecryptsWhatItEncrypts()
    {
        Game.Play("ProtoIter2", "type EncryptionInput Meet me at Node 3, zebra!", "wait 0.02");
        // The label's prefix is cut off so that the bare ciphertext can be typed back into the
        // decryption field.
        string encrypted = Game.Text("EncryptionResult").Substring("Encrypted text: ".Length);
        Assert.NotEqual("Meet me at Node 3, zebra!", encrypted);
        Game.Do("type DecryptionInput " + encrypted, "wait 0.02");
        Assert.Equal("Decrypted text: Meet me at Node 3, zebra!", Game.Text("DecryptionResult"));
        Assert.Equal("Cipher list:\nReverse the text\nShift all letters by 1\nShift letter 1 by 1\n"
            + "Shift each letter by the value of the letter before it\nShift letter 1 by 1\n", Game.Text("CipherList"));
    }

    [Fact]
    public void ShiftsWrapInsideTheirCaseAndKeepOtherCharacters()
    {
        Assert.Equal("aB c!", new ShiftAllByXCipher(1).Encrypt("zA b!"));
        Assert.Equal("zA b!", new ShiftAllByXCipher(1).Decrypt("aB c!"));
        Assert.Equal("!zyx", new ReverseCipher().Encrypt("xyz!"));
        Assert.Equal("xyz!", new ReverseCipher().Decrypt("!zyx"));
    }

    [Fact]
    public void ShiftXByYShiftsOnlyTheLetterAtX()
    {
        ShiftXByYCipher cipher = new ShiftXByYCipher(2, 3);
        // Position 2 counts from 1, so only Y moves, and Y plus 3 wraps to B within upper case.
        // Text too short to reach position 2, or a non-letter at that position, comes back
        // unchanged.
        Assert.Equal("aBc", cipher.Encrypt("aYc"));
        Assert.Equal("aY", cipher.Decrypt("aB"));
        Assert.Equal("a", cipher.Encrypt("a"));
        Assert.Equal("a!", cipher.Encrypt("a!"));
    }

    [Fact]
    public void ShiftByValueOfPreviousLetterUsesThePlainCharacterBefore()
    {
        ShiftByValueOfPreviousLetter cipher = new ShiftByValueOfPreviousLetter();
        // Z is worth a full turn, a letter after a non-letter stays, and y after b wraps to a.
        Assert.Equal("ZZ a-bax", cipher.Encrypt("ZZ a-byy"));
        Assert.Equal("ZZ a-byy", cipher.Decrypt("ZZ a-bax"));
    }
}
