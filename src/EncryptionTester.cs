/*
 * Each frame, passes the decryption input through every cipher in list order and the encryption
 * input through the same ciphers in reverse order, writing both results to UI text. Start builds
 * the cipher list and shows each cipher's description, and Update relies on that list already
 * existing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EncryptionTester : MonoBehaviour
{
    public Text decryptionInput;
    public Text decryptionResult;
    public Text encryptionInput;
    public Text encryptionResult;
    public List<Cipher> cipherList;
    public Text cipherListUi;

    void Start()
    {
        // Replaces any list assigned in the Inspector, so only the ciphers added here are used.
        cipherList = new List<Cipher>();
        cipherList.Add(new ShiftByValueOfPreviousLetter());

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
        // Reversing a copy keeps cipherList in forward order for decryption, so decrypting the
        // encrypted output removes the ciphers in the opposite order to how they were applied.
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
