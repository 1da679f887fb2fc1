/*
 * Chains five ciphers and, every frame, decrypts one input field by applying them in list order
 * and encrypts another by applying them in reverse order, showing both results. Start builds the
 * chain and lists each cipher's description in the UI before Update first reads the chain.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FentanixEncryptionTester : MonoBehaviour
{
    public Text decryptionInput;
    public Text decryptionResult;
    public Text encryptionInput;
    public Text encryptionResult;
    public List<Cipher> cipherList;
    public Text cipherListUi;
    public int test; 

    void Start()
    {
        cipherList = new List<Cipher>();
        // Order matters: decryption runs Reverse, ShiftAll, ShiftXByY, ShiftByPrevious, ShiftXByY
        // in turn, while encryption runs ShiftXByY, ShiftByPrevious, ShiftXByY, ShiftAll, Reverse.
        cipherList.Add(new ReverseCipher());
        cipherList.Add(new ShiftAllByXCipher(1));
        cipherList.Add(new ShiftXByYCipher(1, 1));
        cipherList.Add(new ShiftByValueOfPreviousLetter());
        cipherList.Add(new ShiftXByYCipher(1, 1));

        string descriptiveString = string.Empty;
        foreach (Cipher item in cipherList)
        {
            descriptiveString += item.GetDescription() + "\n";
        }
        cipherListUi.text = "Cipher list:\n" + descriptiveString;
    }


    // Update is called once per frame
    void Update()
    {
        string decryptionResultText = decryptionInput.text;
        foreach (Cipher item in cipherList)
        {
            decryptionResultText = item.Decrypt(decryptionResultText);
        }
        decryptionResult.text = "Decrypted text: " + decryptionResultText;

        string encryptionResultText = encryptionInput.text;
        // Copying before Reverse leaves cipherList itself in forward order for the next frame's
        // decryption loop.
        List<Cipher> ciphersInReverseOrder = new List<Cipher>(cipherList);
        ciphersInReverseOrder.Reverse();
        foreach (Cipher item in ciphersInReverseOrder)
        {
            encryptionResultText = item.Encrypt(encryptionResultText);
        }
        encryptionResult.text = "Encrypted text: " + encryptionResultText;
    }
    public void OnChange()
    {

    }
}
