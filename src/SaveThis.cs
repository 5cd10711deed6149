/*
 * Takes a snapshot of the game's progress from the GameManager singleton so it can be kept as one
 * serializable object. The parameterless constructor copies level, collectible, hat,
 * room-discovery, failure-count and achievement values from GameManager.Instance into private
 * backing fields. Each field is then exposed through a get/set property that has no checks. The
 * copies are bool and int values, so the snapshot does not follow later changes to GameManager; a
 * new instance must be built to capture newer state. Every setter writes straight to its field, so
 * a caller can also fill or edit a snapshot one field at a time.
 */
using UnityEngine;



/// <summary>
/// The attribute marks the type as serializable for .NET formatters that honour it. Those
/// formatters work on fields, so the private backing fields below make up the stored shape, not the
/// properties. Renaming or removing a field changes that shape.
/// </summary>
[System.Serializable]
public class SaveThis {

	/// <summary>
	/// Backing fields for the level, artwork, RN, hat-found, worn-hat and room flags, one per
	/// property further down. Each field name is its property's name with a lower-case first
	/// letter, which is how a property is matched to its field.
	/// </summary>
	bool l1C, l2C, l3C, l4C, l5C, l6C, l7C, l8C, l9C, l9C2, a01C, a02C, a03C, a04C, a05C, a06C, a07C, a08C, a09C, a10C, a11C, a12C, a13C, a14C, a15C, a17C, alFr, rN01C, rN02C,rN03C,rN04C,rN05C,rN061C,rN062C,rN07C,rN08C,rN09C,rN10C,rN11C,rN12C,rN13C,rN14C,rN15C,rN16C, h01F,h02F,h03F,h04F,h05F,h06F,h07F,h08F, wH01,wH02,wH03,wH04,wH05,wH06,wH07,wH08, grF, sF, dF, aRF, sRF, pRF, iRF, l01F;

	/// <summary>
	/// Holds the copy of GalleryFound; it is declared apart from the group above but used the same
	/// way.
	/// </summary>
	bool gaF;

	/// <summary>
	/// The only non-bool value in the snapshot, copied from FAILCount. No range is enforced, so
	/// whatever count GameManager holds, including zero or a negative number, is stored as it is.
	/// </summary>
	int failds;

	bool continueButton;
	/// <summary>
	/// Key and key-door state, copied from Item_KeyPickedUp and KeyDoorOpened.
	/// </summary>
	bool keyPickedUp, keyDoorOpened;

	/// <summary>
	/// Achievement flags keep the exact upper-case names used on GameManager. A C# property can't
	/// share a name with a field in the same class, so the wrapping properties further down double
	/// the first letter: MASOCHIST is exposed as MMASOCHIST.
	/// </summary>
	bool SPECIAL_PATIENT, HISTORY_STUDENT, IN_THE_YEAR_3000, MASOCHIST, STALKER, UNKNOWN, HIPSTER, ANTI_HIPSTER, FUNNY_HAT_HOARDER, HAT_HOARDER, CONTROL_FREAK, ESCAPE_PLANNER, GOOD_LISTENER, ART_MUSEUM_VISITOR, DISCO_TIME, COWARD, RAIDER_OF_TOMBS, DOG_WHISPERER, BELIEVER, PATIENT_PATIENT, BASIC_FRIDAY, DREAM_CHASER, FAKE_POPE, LOST, BUILDING_INSPECTOR, MUST_BUY, UNDERSTANDER_OF_EVERYTHING;

	/// <summary>
	/// Builds the snapshot by reading GameManager.Instance at construction time, so it must run
	/// only after that instance exists. If Instance is null, the first read throws and no snapshot
	/// is made. Each assignment only writes a backing field, so the order of the steps has no
	/// effect on the result.
	/// </summary>
	public SaveThis () {

		this.L1C = GameManager.Instance.Level1Complete;
		this.L2C = GameManager.Instance.Level2Complete;
		this.L3C = GameManager.Instance.Level3Complete;
		this.L4C = GameManager.Instance.Level4Complete;
		this.L5C = GameManager.Instance.Level5Complete;
		this.L6C = GameManager.Instance.Level6Complete;
		this.L7C = GameManager.Instance.Level7Complete;
		this.L8C = GameManager.Instance.Level8Complete;
		this.L9C = GameManager.Instance.Level9Complete;
		// Level 9 is tracked in two parts, so it takes two flags where every other level takes
		// one.
		this.L9C2 = GameManager.Instance.Level9Part2Complete;

		// Artwork flags copied on one line, followed by the AlienFreed flag, which is stored
		// beside them in alFr. The list skips 05 and 16, which the game has no artwork
		// for; a05C is declared above but never copied.
		this.A01C = GameManager.Instance.Art01Collected;this.A02C = GameManager.Instance.Art02Collected;this.A03C= GameManager.Instance.Art03Collected;this.A04C=GameManager.Instance.Art04Collected;this.A06C=GameManager.Instance.Art06Collected;this.A07C=GameManager.Instance.Art07Collected;this.A08C=GameManager.Instance.Art08Collected;this.A09C=GameManager.Instance.Art09Collected;this.A10C=GameManager.Instance.Art10Collected;this.A11C=GameManager.Instance.Art11Collected;this.A12C=GameManager.Instance.Art12Collected;this.A13C=GameManager.Instance.Art13Collected;this.A14C=GameManager.Instance.Art14Collected;this.A15C=GameManager.Instance.Art15Collected;this.A17C=GameManager.Instance.Art17Collected;this.AlFr=GameManager.Instance.AlienFreed;

		// RN 06 is split into 061 and 062, so this group has 17 flags for the numbers 01 to 16.
		this.RN01C =GameManager.Instance.RN01Collected;
		this.RN02C =GameManager.Instance.RN02Collected;
		this.RN03C =GameManager.Instance.RN03Collected;
		this.RN04C =GameManager.Instance.RN04Collected;
		this.RN05C =GameManager.Instance.RN05Collected;
		this.RN061C =GameManager.Instance.RN061Collected;
		this.RN062C =GameManager.Instance.RN062Collected;
		this.RN07C =GameManager.Instance.RN07Collected;
		this.RN08C =GameManager.Instance.RN08Collected;
		this.RN09C =GameManager.Instance.RN09Collected;
		this.RN10C =GameManager.Instance.RN10Collected;
		this.RN11C =GameManager.Instance.RN11Collected;
		this.RN12C =GameManager.Instance.RN12Collected;
		this.RN13C =GameManager.Instance.RN13Collected;
		this.RN14C =GameManager.Instance.RN14Collected;
		this.RN15C =GameManager.Instance.RN15Collected;
		this.RN16C =GameManager.Instance.RN16Collected;

		// Hat-found flags 01 to 08 are copied separately from the WearingHat flags below; nothing
		// here checks that a worn hat was also found.
		this.H01F =GameManager.Instance.Hat01Found;
		this.H02F =GameManager.Instance.Hat02Found;
		this.H03F =GameManager.Instance.Hat03Found;
		this.H04F =GameManager.Instance.Hat04Found;
		this.H05F =GameManager.Instance.Hat05Found;
		this.H06F =GameManager.Instance.Hat06Found;
		this.H07F =GameManager.Instance.Hat07Found;
		this.H08F =GameManager.Instance.Hat08Found;

		// Worn-hat flags are copied one by one, so if GameManager has several of them set, the
		// snapshot keeps all of them as they are.
		this.WH01 =GameManager.Instance.WearingHat01;
		this.WH02 =GameManager.Instance.WearingHat02;
		this.WH03 =GameManager.Instance.WearingHat03;
		this.WH04 =GameManager.Instance.WearingHat04;
		this.WH05 =GameManager.Instance.WearingHat05;
		this.WH06 =GameManager.Instance.WearingHat06;
		this.WH07 =GameManager.Instance.WearingHat07;
		this.WH08 =GameManager.Instance.WearingHat08;

		// Discovery flags, one for each named place on GameManager: graveyard, sewers, dungeon and
		// four rooms.
		this.GrF=GameManager.Instance.GraveyardFound;
		this.SF=GameManager.Instance.SewersFound;
		this.DF=GameManager.Instance.DungeonFound;
		this.ARF=GameManager.Instance.AngryRoomFound;
		this.SRF=GameManager.Instance.ScytheRoomFound;
		this.PRF=GameManager.Instance.ParanoidRoomFound;
		this.IRF=GameManager.Instance.IgorRoomFound;

		// On GameManager this flag is spelled level01found, in lower case unlike the others; here
		// it is stored in l01F through L01F.
		this.L01F = GameManager.Instance.level01found;

		this.GaF = GameManager.Instance.GalleryFound;

		// FAILCount is copied at this moment, so failures that happen later appear only in a
		// snapshot built after them.
		this.Failds = GameManager.Instance.FAILCount;

		// The continue-button state is stored with the progress data so it travels in the same
		// snapshot.
		this.ContinueButton = GameManager.Instance.ContinueButtonEnabled;
		this.KeyPickedUp = GameManager.Instance.Item_KeyPickedUp;
		this.KeyDoorOpened = GameManager.Instance.KeyDoorOpened;

		// Source and target share names here. Because this class declares fields with exactly
		// these names, the left side of each line is the field itself, not a doubled-letter
		// property.
		this.SPECIAL_PATIENT = GameManager.Instance.SPECIAL_PATIENT;
		this.HISTORY_STUDENT = GameManager.Instance.HISTORY_STUDENT;
		this.IN_THE_YEAR_3000 = GameManager.Instance.IN_THE_YEAR_3000;
		this.MASOCHIST = GameManager.Instance.MASOCHIST;
		this.STALKER = GameManager.Instance.STALKER;
		this.UNKNOWN = GameManager.Instance.UNKNOWN;
		this.HIPSTER = GameManager.Instance.HIPSTER;
		this.ANTI_HIPSTER = GameManager.Instance.ANTI_HIPSTER;
		this.FUNNY_HAT_HOARDER = GameManager.Instance.FUNNY_HAT_HOARDER;
		this.HAT_HOARDER = GameManager.Instance.HAT_HOARDER;
		this.CONTROL_FREAK = GameManager.Instance.CONTROL_FREAK;
		this.ESCAPE_PLANNER = GameManager.Instance.ESCAPE_PLANNER;
		this.GOOD_LISTENER = GameManager.Instance.GOOD_LISTENER;
		this.ART_MUSEUM_VISITOR = GameManager.Instance.ART_MUSEUM_VISITOR;
		this.DISCO_TIME = GameManager.Instance.DISCO_TIME;
		this.COWARD = GameManager.Instance.COWARD;
		this.RAIDER_OF_TOMBS = GameManager.Instance.RAIDER_OF_TOMBS;
		this.DOG_WHISPERER = GameManager.Instance.DOG_WHISPERER;
		this.BELIEVER = GameManager.Instance.BELIEVER;
		this.PATIENT_PATIENT = GameManager.Instance.PATIENT_PATIENT;
		this.BASIC_FRIDAY = GameManager.Instance.BASIC_FRIDAY;
		this.DREAM_CHASER = GameManager.Instance.DREAM_CHASER;
		this.FAKE_POPE = GameManager.Instance.FAKE_POPE;
		this.LOST = GameManager.Instance.LOST;
		this.BUILDING_INSPECTOR = GameManager.Instance.BUILDING_INSPECTOR;
		this.MUST_BUY = GameManager.Instance.MUST_BUY;
		this.UNDERSTANDER_OF_EVERYTHING = GameManager.Instance.UNDERSTANDER_OF_EVERYTHING;

	}

	/// <summary>
	/// Achievement properties. Each doubled-letter name only reads or writes the field of the same
	/// name and has no effect on GameManager.
	/// </summary>
	public bool UUNDERSTANDER_OF_EVERYTHING{
		get {return UNDERSTANDER_OF_EVERYTHING;} set {UNDERSTANDER_OF_EVERYTHING = value;}
	}
	public bool MMUST_BUY{
		get {return MUST_BUY;} set {MUST_BUY = value;}
	}
	public bool BBUILDING_INSPECTOR{
		get {return BUILDING_INSPECTOR;} set {BUILDING_INSPECTOR = value;}
	}
	public bool LLOST{
		get {return LOST;} set {LOST = value;}
	}
	public bool FFAKE_POPE{
		get {return FAKE_POPE;} set {FAKE_POPE = value;}
	}

	public bool DDREAM_CHASER{
		get {return DREAM_CHASER;} set {DREAM_CHASER = value;}
	}

	public bool BBASIC_FRIDAY{
		get {return BASIC_FRIDAY;} set {BASIC_FRIDAY = value;}
	}

	public bool PPATIENT_PATIENT{
		get {return PATIENT_PATIENT;} set {PATIENT_PATIENT = value;}
	}

	public bool BBELIEVER{
		get {return BELIEVER;} set {BELIEVER = value;}
	}

	public bool DDOG_WHISPERER{
		get {return DOG_WHISPERER;} set {DOG_WHISPERER = value;}
	}

	public bool RRAIDER_OF_TOMBS{
		get {return RAIDER_OF_TOMBS;} set {RAIDER_OF_TOMBS = value;}
	}

	public bool CCOWARD{
		get {return COWARD;} set {COWARD = value;}
	}

	public bool DDISCO_TIME{
		get {return DISCO_TIME;} set {DISCO_TIME = value;}
	}

	public bool AART_MUSEUM_VISITOR{
		get {return ART_MUSEUM_VISITOR;} set {ART_MUSEUM_VISITOR = value;}
	}

	public bool GGOOD_LISTENER{
		get {return GOOD_LISTENER;} set {GOOD_LISTENER = value;}
	}

	public bool EESCAPE_PLANNER{
		get {return ESCAPE_PLANNER;} set {ESCAPE_PLANNER = value;}
	}

	public bool CCONTROL_FREAK{
		get {return CONTROL_FREAK;} set {CONTROL_FREAK = value;}
	}

	public bool HHAT_HOARDER{
		get {return HAT_HOARDER;} set {HAT_HOARDER = value;}
	}

	public bool FFUNNY_HAT_HOARDER{
		get {return FUNNY_HAT_HOARDER;} set {FUNNY_HAT_HOARDER = value;}
	}

	public bool AANTI_HIPSTER{
		get {return ANTI_HIPSTER;} set {ANTI_HIPSTER = value;}
	}

	public bool HHIPSTER{
		get {return HIPSTER;} set {HIPSTER = value;}
	}

	public bool UUNKNOWN{
		get {return UNKNOWN;} set {UNKNOWN = value;}
	}

	public bool SSTALKER{
		get {return STALKER;} set {STALKER = value;}
	}

	public bool MMASOCHIST{
		get {return MASOCHIST;} set {MASOCHIST = value;}
	}

	public bool IIN_THE_YEAR_3000{
		get {return IN_THE_YEAR_3000;} set {IN_THE_YEAR_3000 = value;}
	}

	public bool HHISTORY_STUDENT{
		get {return HISTORY_STUDENT;} set {HISTORY_STUDENT = value;}
	}

	public bool SSPECIAL_PATIENT{
		get {return SPECIAL_PATIENT;} set {SPECIAL_PATIENT = value;}
	}


	/// <summary>
	/// Key, door and continue-button properties are plain pass-throughs to their lower-case fields.
	/// </summary>
	public bool KeyDoorOpened{
		get {return keyDoorOpened;} set {keyDoorOpened = value;}
	}

	public bool KeyPickedUp{
		get {return keyPickedUp;} set {keyPickedUp = value;}
	}

	public bool ContinueButton{
		get {return continueButton;} set {continueButton = value;}
	}


	/// <summary>
	/// Level completion properties L1C to L9C, with L9C2 for the second part of level 9.
	/// </summary>
	public bool L1C{
		get {return l1C;} set {l1C = value;}
	}

	public bool L2C{
		get {return l2C;} set {l2C = value;}
	}

	public bool L3C{
		get {return l3C;} set {l3C = value;}
	}

	public bool L4C{
		get {return l4C;} set {l4C = value;}
	}

	public bool L5C{
		get {return l5C;} set {l5C = value;}
	}

	public bool L6C{
		get {return l6C;} set {l6C = value;}
	}

	public bool L7C{
		get {return l7C;} set {l7C = value;}
	}

	public bool L8C{
		get {return l8C;} set {l8C = value;}
	}

	public bool L9C{
		get {return l9C;} set {l9C = value;}
	}

	public bool L9C2{
		get {return l9C2;} set {l9C2 = value;}
	}

	public bool A01C{
		get {return a01C;} set {a01C = value;}
	}

	public bool A02C{
		get {return a02C;} set {a02C = value;}
	}

	public bool A03C{
		get {return a03C;} set {a03C = value;}
	}

	public bool A04C{
		get {return a04C;} set {a04C = value;}
	}

	public bool A05C{
		get {return a05C;} set {a05C = value;}
	}

	public bool A06C{
		get {return a06C;} set {a06C = value;}
	}

	public bool A07C{
		get {return a07C;} set {a07C = value;}
	}

	public bool A08C{
		get {return a08C;} set {a08C = value;}
	}

	public bool A09C{
		get {return a09C;} set {a09C = value;}
	}

	public bool A10C{
		get {return a10C;} set {a10C = value;}
	}

	public bool A11C{
		get {return a11C;} set {a11C = value;}
	}

	public bool A12C{
		get {return a12C;} set {a12C = value;}
	}

	public bool A13C{
		get {return a13C;} set {a13C = value;}
	}

	public bool A14C{
		get {return a14C;} set {a14C = value;}
	}

	public bool A15C{
		get {return a15C;} set {a15C = value;}
	}

	public bool A17C{
		get {return a17C;} set {a17C = value;}
	}

	public bool AlFr{
		get {return alFr;} set {alFr = value;}
	}

	/// <summary>
	/// RN properties, with RN061C and RN062C holding the two parts of 06.
	/// </summary>
	public bool RN01C{
		get {return rN01C;} set {rN01C = value;}
	}

	public bool RN02C{
		get {return rN02C;} set {rN02C = value;}
	}

	public bool RN03C{
		get {return rN03C;} set {rN03C = value;}
	}

	public bool RN04C{
		get {return rN04C;} set {rN04C = value;}
	}

	public bool RN05C{
		get {return rN05C;} set {rN05C = value;}
	}

	public bool RN061C{
		get {return rN061C;} set {rN061C = value;}
	}

	public bool RN062C{
		get {return rN062C;} set {rN062C = value;}
	}

	public bool RN07C{
		get {return rN07C;} set {rN07C = value;}
	}

	public bool RN08C{
		get {return rN08C;} set {rN08C = value;}
	}

	public bool RN09C{
		get {return rN09C;} set {rN09C = value;}
	}

	public bool RN10C{
		get {return rN10C;} set {rN10C = value;}
	}

	public bool RN11C{
		get {return rN11C;} set {rN11C = value;}
	}

	public bool RN12C{
		get {return rN12C;} set {rN12C = value;}
	}

	public bool RN13C{
		get {return rN13C;} set {rN13C = value;}
	}

	public bool RN14C{
		get {return rN14C;} set {rN14C = value;}
	}

	public bool RN15C{
		get {return rN15C;} set {rN15C = value;}
	}

	public bool RN16C{
		get {return rN16C;} set {rN16C = value;}
	}

	/// <summary>
	/// Hat-found properties H01F to H07F. H08F is declared near the end of the class, next to WH08.
	/// </summary>
	public bool H01F{
		get {return h01F;} set {h01F = value;}
	}

	public bool H02F{
		get {return h02F;} set {h02F = value;}
	}

	public bool H03F{
		get {return h03F;} set {h03F = value;}
	}

	public bool H04F{
		get {return h04F;} set {h04F = value;}
	}

	public bool H05F{
		get {return h05F;} set {h05F = value;}
	}

	public bool H06F{
		get {return h06F;} set {h06F = value;}
	}

	public bool H07F{
		get {return h07F;} set {h07F = value;}
	}

	/// <summary>
	/// Worn-hat properties WH01 to WH07. WH08 is declared near the end of the class.
	/// </summary>
	public bool WH01{
		get {return wH01;} set {wH01 = value;}
	}

	public bool WH02{
		get {return wH02;} set {wH02 = value;}
	}

	public bool WH03{
		get {return wH03;} set {wH03 = value;}
	}

	public bool WH04{
		get {return wH04;} set {wH04 = value;}
	}

	public bool WH05{
		get {return wH05;} set {wH05 = value;}
	}

	public bool WH06{
		get {return wH06;} set {wH06 = value;}
	}

	public bool WH07{
		get {return wH07;} set {wH07 = value;}
	}

	/// <summary>
	/// Discovery properties for the places copied in the constructor; L01F and GaF follow below.
	/// </summary>
	public bool GrF{
		get {return grF;} set {grF = value;}
	}

	public bool SF{
		get {return sF;} set {sF = value;}
	}

	public bool DF{
		get {return dF;} set {dF = value;}
	}

	public bool ARF{
		get {return aRF;} set {aRF = value;}
	}

	public bool SRF{
		get {return sRF;} set {sRF = value;}
	}

	public bool PRF{
		get {return pRF;} set {pRF = value;}
	}

	public bool IRF{
		get {return iRF;} set {iRF = value;}
	}

	public bool L01F{
		get {return l01F;} set {l01F = value;}
	}

	public bool GaF{
		get {return gaF;} set {gaF = value;}
	}

	/// <summary>
	/// Declared after the other groups but works exactly like WH01 to WH07.
	/// </summary>
	public bool WH08{
		get {return wH08;} set {wH08 = value;}
	}

	/// <summary>
	/// Works the same way as H01F to H07F, though it is declared apart from them.
	/// </summary>
	public bool H08F{
		get {return h08F;} set {h08F = value;}
	}

	/// <summary>
	/// The only int property. Setting it replaces the stored count with no check on its range.
	/// </summary>
	public int Failds{
		get {return failds;} set {failds = value;}
	}
}
