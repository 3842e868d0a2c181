/*
 * Converts strings to and from Base64 text whose characters are XOR-ed with the repeating KEY.
 * encode XORs, then UTF-8 encodes, then Base64 encodes; decode undoes those steps in reverse
 * order. Scripts share one lazily created instance through getInstance.
 */
using System;
using System.Text;
using UnityEngine;

public class EncryptManager {

	public const string KEY = "rambov1";

	private static EncryptManager instance;
	public static EncryptManager getInstance() {
		if (instance == null) {
				instance = new EncryptManager();
		}
		return instance;
	}

	public string decode(string text) {
		byte[] decodedBytes =Convert.FromBase64String(text);
		return xorMessage(Encoding.UTF8.GetString( decodedBytes));
	}
	
	public string encode( string text) {
		byte [] encodedBytes = Encoding.UTF8.GetBytes( xorMessage(text));
		return Convert.ToBase64String(encodedBytes);
	}


	private string xorMessage( string message) {
		try {
				// A null message gives null; any exception inside this block also gives null.
				if(message == null)
					return null;
				
				// Get the key to an array of characters
				char[] keys=KEY.ToCharArray() ;
				
				// Get the text to an array of characters
				char[] mesgs= message.ToCharArray() ;
				
				int ml = mesgs.Length ;
				int kl = keys.Length;
				char[] newmsgs = new char[ml];
				
				for (int i = 0; i < ml; i++) {
					// The key repeats: with the 7-character KEY, character 9 uses key index 9 % 7
					// = 2.
					newmsgs[i] = (char)(mesgs[i] ^ keys[i % kl]);
				}
				return new string (newmsgs);
		} catch(Exception){
			return null;
		}
	}

}
