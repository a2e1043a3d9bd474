/*
 * Keeps the player's hint count and per-logo progress in memory, and saves them to one file in the
 * persistent data path as MiniJSON text wrapped as a BinaryFormatter string. LoadGameData fills
 * hint and logos from that file, or creates the file. Every setter goes through SetLogoInfo or
 * SetHint, and both rewrite the whole file at once. Logo entries are found by an ID built from the
 * quiz type, level and logo number in LevelLoader. CheckVersion rebuilds an entry's letter data
 * when the level's version is newer than the stored one, and the level and quiz-type counters
 * match those IDs against logo counts from Configure.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;

public class GameData : MonoBehaviour 
{
	/// <summary>
	/// The first Awake sets this; each later copy destroys its own game object.
	/// </summary>
	public static GameData instance = null;
	public int dataVersion;
	/// <summary>
	/// -1 marks a hint count that was never loaded or set; SaveGameData replaces it with the
	/// configured default before writing.
	/// </summary>
	public int hint = -1;
	/// <summary>
	/// Each entry maps Language key names to one logo's ID, status, both hint statuses, '|'-joined
	/// letter strings, data version and star count; lookups scan the list in order and use the
	/// first match.
	/// </summary>
	public List<Dictionary<string, object>> logos = new List<Dictionary<string, object>>();

	// The save file holds a single string; any other type in the stream is rejected.
	private class StringOnlyBinder : SerializationBinder
	{
		/// <summary>
		/// The formatter asks the binder for each type it must resolve; throwing here makes any
		/// such lookup fail with SerializationException instead of building an object.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			throw new SerializationException("Unexpected type in save file: " + typeName);
		}
	}

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != null)
		{
			Destroy(gameObject);		
		}

		DontDestroyOnLoad (gameObject);
	}

	public void LoadGameData()
	{
		// SaveGameData builds the same path, so both depend on Language.fileName.
		string fileName = Application.persistentDataPath + "/" + Language.fileName;

		if (File.Exists (fileName)) 
		{
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new StringOnlyBinder ();
			string data;
			using (FileStream file = File.Open (fileName, FileMode.Open))
			{
				// The cast expects the stream to hold one string, as SaveGameData writes it.
				data = (string)bf.Deserialize (file);
			}

			Dictionary<string, object> dataJson = MiniJSON.Json.Deserialize (data) as Dictionary<string, object>;
			// MiniJSON returns numbers as boxed values, so the hint is read through its text and
			// parsed back to int.
			hint = int.Parse(dataJson [Language.hint].ToString());
			List <object> logoList  = (List<object>) dataJson[Language.logos];
			foreach (object logo in logoList) 
			{
				Dictionary<string, object> logoObject  = (Dictionary<string, object>) logo;
				logos.Add (logoObject);
			}
		}
		else
		{
			// With no file yet, this first save stores the default hint and an empty logo list.
			SaveGameData ();
		}
	}

	void SaveGameData()
	{
		Dictionary<string, object> dataJson = new Dictionary<string, object>();

		// Example: on a first save hint is still -1, so a configured default of 5 is written and
		// also kept in hint.
		if (hint == -1)
		{
			hint = Configure.instance.defaultHintNumber;
		}

		dataJson.Add(Language.hint, hint);
		dataJson.Add(Language.logos, logos);

		string serializationJson = MiniJSON.Json.Serialize (dataJson);

		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create truncates an existing file, so each save replaces the whole file.
		using (FileStream file = File.Create (Application.persistentDataPath + "/" + Language.fileName))
		{
			bf.Serialize (file, serializationJson);
		}
	}

	public int GetHint()
	{
		return hint;
	}

	public void SetHint(int number)
	{
		hint = number;

		// Negative input is clamped to 0, so this path never stores the -1 marker.
		if (hint < 0)
		{
			hint = 0;
		}

		SaveGameData ();
	}

	public void SetLogoInfo(string logoID = null, string logoStatus = null, string logoHint1Status = null, string logoHint2Status = null, string logoLetters = null, string logoSuggestionLetters = null, int logoDataVersion = -1, int logoStar = 0)
	{
		// A null ID means the logo that is open in LevelLoader right now.
		if (logoID == null) 
		{
			logoID = GetCurrentLogoID();
		}

		foreach (Dictionary<string, object> logo in logos) 
		{
			if (logo [Language.logoID].ToString ().Equals (logoID)) 
			{
				// Null or empty arguments keep the stored value, so callers pass only the fields
				// they want to change.
				if (!string.IsNullOrEmpty (logoStatus)) 
				{
					logo [Language.logoStatus] = logoStatus;
				}

				if (!string.IsNullOrEmpty (logoHint1Status)) 
				{
					logo [Language.logoHint1Status] = logoHint1Status;
				}

				if (!string.IsNullOrEmpty (logoHint2Status)) 
				{
					logo [Language.logoHint2Status] = logoHint2Status;
				}

				if (!string.IsNullOrEmpty (logoLetters)) 
				{
					logo [Language.logoLetters] = logoLetters;
				}

				if (!string.IsNullOrEmpty (logoSuggestionLetters)) 
				{
					logo [Language.logoSuggestionLetters] = logoSuggestionLetters;
				}

				// -1 skips the version; 0 is stored as 1, so an updated version is always at least
				// 1.
				if (logoDataVersion >= 0) 
				{
					if (logoDataVersion == 0) 
					{
						logoDataVersion = 1;
					}
					logo [Language.logoDataVersion] = logoDataVersion;
				}

				// Stars change only for a positive count; 0 keeps the old count.
				if (logoStar > 0) 
				{
					logo [Language.logoStar] = logoStar;
				}

				// Only the first entry with a matching ID is updated before the save.
				SaveGameData ();
				return;
			}
		}

		// No entry matched, so a new one is added. Its status and both hint statuses start at
		// Language.statusClosed whatever was passed in, while letters, version and star are stored
		// as given, even null or -1.
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add(Language.logoID, logoID);
		dictionary.Add(Language.logoStatus, Language.statusClosed);
		dictionary.Add(Language.logoHint1Status, Language.statusClosed);
		dictionary.Add(Language.logoHint2Status, Language.statusClosed);
		dictionary.Add(Language.logoLetters, logoLetters);
		dictionary.Add(Language.logoSuggestionLetters, logoSuggestionLetters);
		dictionary.Add(Language.logoDataVersion, logoDataVersion);
		dictionary.Add(Language.logoStar, logoStar);

		logos.Add(dictionary);
		SaveGameData ();
	}

	public string GetLogoStatus(string logoID = null, int logo = 0)
	{
		if (logoID == null) 
		{
			logoID = GetCurrentLogoID();
		}

		// Before the read, CheckVersion may rebuild the letter data of the given or current logo
		// if its level version is newer.
		CheckVersion (logo);

		foreach (Dictionary<string, object> logoInfo in logos) 
		{
			if (logoInfo [Language.logoID].ToString ().Equals (logoID)) 
			{
				return(logoInfo [Language.logoStatus].ToString ());
			}
		}

		// An unknown ID gives an empty string, which never equals Language.statusOpen.
		return string.Empty;
	}

	public void SetLogoStatus(string logoID, string logoStatus)
	{
		SetLogoInfo (logoID, logoStatus, null, null);
	}

	public string GetLogoHintStatus(string logoID = null, int hintOrder = 1)
	{
		if (logoID == null) 
		{
			logoID = GetCurrentLogoID();
		}

		// Only hint orders 1 and 2 are stored; any other order returns an empty string.
		if (hintOrder == 1)
		{
			foreach (Dictionary<string, object> logoInfo in logos) 
			{
				if (logoInfo [Language.logoID].ToString ().Equals (logoID)) 
				{
					return(logoInfo [Language.logoHint1Status].ToString ());
				}
			}
		}
		else if (hintOrder == 2)
		{
			foreach (Dictionary<string, object> logoInfo in logos) 
			{
				if (logoInfo [Language.logoID].ToString ().Equals (logoID)) 
				{
					return(logoInfo [Language.logoHint2Status].ToString ());
				}
			}
		}

		return string.Empty;
	}

	public void SetLogoHintStatus(string logoID, string logoHintStatus, int hintOrder)
	{
		// Hint orders other than 1 and 2 change nothing and do not save.
		if (hintOrder == 1) 
		{
			SetLogoInfo (logoID, null, logoHintStatus, null);
		} 
		else if (hintOrder == 2) 
		{
			SetLogoInfo (logoID, null, null, logoHintStatus);
		}
	}

	public string GetLogoLetters(string logoID = null)
	{
		if (logoID == null) 
		{
			logoID = GetCurrentLogoID();
		}

		foreach (Dictionary<string, object> logoInfo in logos) 
		{
			if (logoInfo [Language.logoID].ToString ().Equals (logoID)) 
			{
				return(logoInfo [Language.logoLetters].ToString ());
			}
		}

		return string.Empty;
	}

	public List<string> GetListLogoLetters(string logoID =  null)
	{
		// Splits the '|'-joined string that GenerateLogoInfo writes; an unknown ID gives a
		// one-item list holding an empty string.
		return GetLogoLetters(logoID).Split('|').ToList();
	}

	public void SetLogoLetters(string logoID, string logoLetters)
	{
		SetLogoInfo (logoID, null, null, null, logoLetters);
	}

	public string GetLogoSuggestionLetters(string logoID = null)
	{
		if (logoID == null) 
		{
			logoID = GetCurrentLogoID();
		}

		foreach (Dictionary<string, object> logoInfo in logos) 
		{
			if (logoInfo [Language.logoID].ToString ().Equals (logoID)) 
			{
				return(logoInfo [Language.logoSuggestionLetters].ToString ());
			}
		}

		return string.Empty;
	}

	public List<string> GetListLogoSuggestionLetters(string logoID = null)
	{
		return GetLogoSuggestionLetters(logoID).Split('|').ToList();
	}

	public void SetLogoSuggestionLetters(string logoID, string logoSuggestionLetters)
	{
		SetLogoInfo (logoID, null, null, null, null, logoSuggestionLetters);
	}

	public int GetLogoDataVersion(string logoID = null)
	{
		if (logoID == null) 
		{
			logoID = GetCurrentLogoID();
		}

		foreach (Dictionary<string, object> logoInfo in logos) 
		{
			if (logoInfo [Language.logoID].ToString ().Equals (logoID)) 
			{
				return int.Parse(logoInfo [Language.logoDataVersion].ToString ());
			}
		}

		// A missing entry reports version 0, so CheckVersion treats it as older than any positive
		// level version.
		return 0;
	}

	void SetLogoDataVersion(string logoID, int logoDataVersion)
	{
		SetLogoInfo (logoID, null, null, null, null, null, logoDataVersion);
	}

	public int GetLogoStar(string logoID = null)
	{
		if (logoID == null) 
		{
			logoID = GetCurrentLogoID();
		}

		foreach (Dictionary<string, object> logoInfo in logos) 
		{
			if (logoInfo [Language.logoID].ToString ().Equals (logoID)) 
			{
				return int.Parse(logoInfo [Language.logoStar].ToString ());
			}
		}

		return 0;
	}

	void SetLogoStar(string logoID, int logoStar)
	{
		SetLogoInfo (logoID, null, null, null, null, null, -1, logoStar);
	}

	public string GetCurrentLogoID()
	{
		QUIZ_TYPE quizType = LevelLoader.instance.quizType;
		int level = LevelLoader.instance.level;
		int logo = LevelLoader.instance.logo;
		// Every part must be set. Example: quiz type value 1, level 2 and logo 3 give "1_2_3"; if
		// any part is unset the ID is empty.
		if (quizType != QUIZ_TYPE.NONE && level > 0 && logo > 0)
		{
			return ((int)quizType).ToString () + "_" + level.ToString () + "_" + logo.ToString();
		}
		else
		{
			print ("Cannot get current logo ID");
			return string.Empty;
		}
	}

	public string GetLogoIDByLogo(int logo)
	{
		QUIZ_TYPE quizType = LevelLoader.instance.quizType;
		int level = LevelLoader.instance.level;
		// Same ID format as GetCurrentLogoID, but the caller supplies the logo number.
		if (quizType != QUIZ_TYPE.NONE && level > 0 && logo > 0)
		{
			return ((int)quizType).ToString () + "_" + level.ToString () + "_" + logo.ToString();
		}
		else
		{
			print ("Cannot get logo ID by logo: " + logo);
			return string.Empty;
		}
	}

	public bool LogoOpen(int logo = 0)
	{
		// 0 selects the logo that is open in LevelLoader.
		if (logo == 0) 
		{
			logo = LevelLoader.instance.logo;
		}

		string logoID = GetLogoIDByLogo (logo);
		string status = GetLogoStatus (logoID, logo);
		if (status.Equals (Language.statusOpen)) 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	public int GetLevelOpenLogo(QUIZ_TYPE type = QUIZ_TYPE.NONE, int level = 0)
	{
		// NONE and 0 fall back to the LevelLoader context; if that is also unset, the count is 0.
		if (type == QUIZ_TYPE.NONE) 
		{
			type = LevelLoader.instance.quizType;
		}

		if (level == 0) 
		{
			level = LevelLoader.instance.level;
		}

		if (type == QUIZ_TYPE.NONE || level == 0) 
		{
			return 0;
		}

		int countLevelLogo = Configure.instance.GetLevelLogoCount (type, level);
		List<string> listLogoID = new List<string> ();

		// Logo numbers start at 1, so a level with 3 logos gives IDs ending in _1, _2 and _3.
		for (int i = 0; i < countLevelLogo; i++) {
			string logoID = ((int)type).ToString () + "_" + level.ToString () + "_" + (i + 1).ToString ();
			listLogoID.Add (logoID);
		}

		List<string> listStatus = new List<string> ();

		// Only stored entries with an ID in this level are checked; a logo with no entry counts as
		// not open.
		foreach (Dictionary<string, object> logo in logos) 
		{
			if (listLogoID.Contains (logo [Language.logoID].ToString ())) 
			{
				listStatus.Add (logo [Language.logoStatus].ToString ());
			}
		}

		int openLogo = 0;

		foreach (string status in listStatus) 
		{
			if (status.Equals (Language.statusOpen)) 
			{
				openLogo ++;
			}
		}

		return openLogo;
	}

	public int GetQuizTypeOpenLogo(QUIZ_TYPE type)
	{
		int openLogo = 0;
		int countLevel = 0;
		List<string> listLogoID = new List<string> ();
		if (Configure.instance == null)
		{
			return 0;
		}

		// Only LOGO_QUIZ builds IDs; for any other type the list stays empty and the result is 0.
		if (type == QUIZ_TYPE.LOGO_QUIZ)
		{
			countLevel = Configure.instance.GetLevelCount (type);
			// Levels are numbered from 1 up to GetLevelCount.
			for (int j = 1; j <= countLevel; j++)
			{
				int countLevelLogo = Configure.instance.GetLevelLogoCount (type, j);
				for (int i = 0; i < countLevelLogo; i++) 
				{
					string logoID = ((int)type).ToString () + "_" + j.ToString () + "_" + (i + 1).ToString ();
					listLogoID.Add (logoID);
				}
			}
		}

		if (listLogoID.Count > 0) 
		{
			foreach (Dictionary<string, object> logo in logos) 
			{
				if (listLogoID.Contains (logo [Language.logoID].ToString ()) && logo [Language.logoStatus].ToString ().Equals (Language.statusOpen)) 
				{
					openLogo ++;
				}
			}
		}

		return openLogo;
	}

	public int GetLevelLogoPoint(QUIZ_TYPE type = QUIZ_TYPE.NONE, int level = 0)
	{
		if (type == QUIZ_TYPE.NONE) 
		{
			type = LevelLoader.instance.quizType;
		}

		if (level == 0) 
		{
			level = LevelLoader.instance.level;
		}

		if (type == QUIZ_TYPE.NONE || level == 0) 
		{
			return 0;
		}

		int countLevelLogo = Configure.instance.GetLevelLogoCount (type, level);
		List<string> listLogoID = new List<string> ();

		for (int i = 0; i < countLevelLogo; i++) {
			string logoID = ((int)type).ToString () + "_" + level.ToString () + "_" + (i + 1).ToString ();
			listLogoID.Add (logoID);
		}

		int point = 0;

		foreach (Dictionary<string, object> logo in logos) 
		{
			// Only open logos add their stars. Example: open logos with 2 and 3 stars plus a
			// closed one with 1 give 5.
			if (listLogoID.Contains (logo [Language.logoID].ToString ()) && logo [Language.logoStatus].ToString ().Equals (Language.statusOpen)) 
			{
				point += int.Parse(logo [Language.logoStar].ToString ());
			}
		}

		return point;
	}

	public bool LevelOpen(int level)
	{
		QUIZ_TYPE type = LevelLoader.instance.quizType;

		if (type == QUIZ_TYPE.NONE || level == 0) 
		{
			return false;
		}

		// The requirement is compared with open logos across the whole quiz type. Example: a level
		// that needs 10 opens when 12 logos are open anywhere in the type.
		int requireLogo = Configure.instance.GetLevelRequireLogoCount (level);
		int openLogo = GetQuizTypeOpenLogo (type);

		if (openLogo >= requireLogo) {
			return true;
		}

		return false;
	}

	public int GetTotalOpenLogo()
	{
		int openLogo = 0;
		// Counts open entries of every quiz type and level.
		foreach (Dictionary<string, object> logo in logos) 
		{
			if (logo [Language.logoStatus].ToString ().Equals (Language.statusOpen)) 
			{
				openLogo ++;
			}
		}
		return openLogo;
	}

	public void CheckVersion(int logo = 0)
	{
		QUIZ_TYPE quizType = LevelLoader.instance.quizType;
		int level = LevelLoader.instance.level;
		// 0 selects the current logo, as in LogoOpen and GetLogoStatus.
		if (logo == 0) {
			logo = LevelLoader.instance.logo;
		}

		if (quizType != QUIZ_TYPE.NONE && level > 0 && logo > 0)
		{
			int logoVersion = LevelLoader.instance.version;
			int dataVersion = GetLogoDataVersion (GetLogoIDByLogo (logo));
			// A level version of 0 or less never rebuilds. Otherwise the data is rebuilt when the
			// stored version is lower, e.g. level version 2 against stored 1, or against 0 for a
			// missing entry.
			if (logoVersion > 0) 
			{
				if (logoVersion > dataVersion) 
				{
					GenerateLogoInfo (logo);
				}
			}
		}
		else
		{
			print ("Cannot check version: " + quizType + "/" + level + "/" + logo);
		}
	}

	void GenerateLogoInfo(int logo)
	{
		string logoID = GetLogoIDByLogo (logo);

		int version = LevelLoader.instance.version;
		int star = LevelLoader.instance.star;

		List<string> texts = new List<string> ();
		// Blank texts and the tokens SpecialCharacter flags, spaces included, are left out of the
		// answer letters.
		foreach (string text in LevelLoader.instance.logoTexts) 
		{
			if (!string.IsNullOrEmpty (text)) 
			{
				if (SpecialCharacter(text))
				{
					continue;
				}
				texts.Add (text);
			}
		}

		List<string> alphabet = new List<string>(){"a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z"};

		List<string> letters = new List<string> ();
		// One suggestion slot is made for each enableTexts value of 1. The loop below needs at
		// least as many slots as kept answer texts, or the index into letters goes out of range.
		foreach (int enable in LevelLoader.instance.enableTexts) 
		{
			if (enable == 1) 
			{
				letters.Add (string.Empty);
			}
		}

		// Each answer letter fills a suggestion slot in order, and its place in texts becomes "0",
		// so logoLetters holds one "0" per letter the player must fill.
		for (int i = 0; i < texts.Count; i++) 
		{
			
			if(!string.IsNullOrEmpty(texts[i]))
			{
				letters[i] = texts[i];
			}

			texts[i] = "0";
		}
		string logoLetters = string.Join("|", texts.ToArray());

		// Leftover slots get a random letter; Random.Range with ints excludes the upper bound, so
		// j runs from 0 to 25.
		for (int i = 0; i < letters.Count; i++) 
		{
			if (letters[i] == string.Empty) 
			{
				int j = UnityEngine.Random.Range(0, alphabet.Count);
				letters[i] = alphabet[j];
			}
		}
		// Example: answer c, a, t with five enabled slots gives logoLetters "0|0|0", and the
		// suggestions are c, a and t plus two random letters in shuffled order.
		letters = Shuffle (letters);
		string logoSuggestionLetters = string.Join ("|", letters.ToArray ());


		// The level version is saved through SetLogoInfo, so CheckVersion does not rebuild again
		// until the level version rises.
		SetLogoInfo (logoID, null, null, null, logoLetters, logoSuggestionLetters, version, star);
	}

	public bool SpecialCharacter(string character, bool checkSpace = true)
	{
		if (character.Equals ("_enter") || character.Equals ("_dash") || character.Equals ("_and") || character.Equals ("_quote") || character.Equals ("_exclamation") || character.Equals ("_plus") || character.Equals ("_slash"))
		{
			return true;
		}

		// With checkSpace false, "_space" is not treated as special.
		if (checkSpace && character.Equals ("_space"))
		{
			return true;
		}
		return false;
	}

	public List<string> Shuffle(List<string> list)
	{
		// Fisher–Yates shuffle in place: n moves down from the last index, and each slot swaps
		// with a random index from 0 to n. For 3 items, index 2 swaps with 0–2, then index 1 swaps
		// with 0–1, and the same list object is returned.
		System.Random rng = new System.Random();
		int n = list.Count;
		while (n > 1) 
		{
			n--;
			int k = rng.Next(n + 1);
			string value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
		return list;
	}
}
