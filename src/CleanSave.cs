using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// A snapshot of every progress flag, count and achievement for one save. If it is written with
/// XmlSerializer, only public properties that have both get and set are included. A formatter that
/// honours [Serializable] writes the private fields instead.
/// </summary>
[System.Serializable]
public class CleanSave  {

	//STORE STATES OF ALL PLACES
	
	//Level 1
	private bool l1C;
	
	//Level 2
	private bool l2C;
	
	//Level 3
	private bool l3C;
	
	//Level 4
	private bool l4C;
	
	//Level 5
	private bool l5C;
	
	//Level 6
	private bool l6C;
	
	//Level 7
	private bool l7C;
	
	//Level 8
	private bool l8C;
	
	//Level 9
	private bool l9C;
	/// <summary>
	/// A second level 9 flag with no label of its own. It follows the same false default as the
	/// others.
	/// </summary>
	private bool l9C2;
	
	//Art 01
	private bool a01C;
	
	//Art 02
	private bool a02C;
	
	//Art 03
	private bool a03C;
	
	//Art 04
	private bool a04C;
	
	//Art 05
	private bool a05C;
	
	//Art 06
	private bool a06C;
	
	//Art 07
	private bool a07C;
	
	//Art 08
	private bool a08C;
	
	//Art 09
	private bool a09C;

	//Art 10
	private bool a10C;

	//Art 11
	private bool a11C;

	//Art 12
	private bool a12C;

	//Art 13
	private bool a13C;

	//Art 14
	private bool a14C;

	//Art 15
	private bool a15C;

	//Art 16
	private bool a16C;

	//Art 17
	private bool a17C;
	
	//Alien freed
	private bool alFr;
	
	//Ribbon number 01
	private bool rN01C;
	
	//Ribbon number 02
	private bool rN02C;
	
	//Ribbon number 03
	private bool rN03C;
	
	//Ribbon number 04
	private bool rN04C;
	
	//Ribbon number 05
	private bool rN05C;
	
	//Ribbon number 06.1
	private bool rN061C;
	
	//Ribbon number 06.2
	private bool rN062C;
	
	//Ribbon number 07
	private bool rN07C;
	
	//Ribbon number 08
	private bool rN08C;
	
	//Ribbon number 09
	private bool rN09C;
	
	//Ribbon number 10
	private bool rN10C;
	
	//Ribbon number 11
	private bool rN11C;
	
	//Ribbon number 12
	private bool rN12C;
	
	//Ribbon number 13
	private bool rN13C;
	
	//Ribbon number 14
	private bool rN14C;
	
	//Ribbon number 15
	private bool rN15C;
	
	//Ribbon number 16
	private bool rN16C;
	
	//Hat 01 found
	private bool h01F;
	
	//Hat 02 found
	private bool h02F;
	
	//Hat 03 found
	private bool h03F;
	
	//Hat 04 found
	private bool h04F;
	
	//Hat 05 found
	private bool h05F;
	
	//Hat 06 found
	private bool h06F;
	
	//Hat 07 found
	private bool h07F;

	//Hat 08 found
	private bool h08F;
	
	//White Hat 01
	private bool wH01;
	
	//White Hat 02
	private bool wH02;
	
	//White Hat 03
	private bool wH03;
	
	//White Hat 04
	private bool wH04;
	
	//White Hat 05
	private bool wH05;
	
	//White Hat 06
	private bool wH06;
	
	//White Hat 07
	private bool wH07;
	
	//White Hat 08
	private bool wH08;
	
	//Greenscreen Room found
	private bool grF;
	
	// Sewers Found
	private bool sF;
	
	// Dog Found
	private bool dF;
	
	//Art Room found
	private bool aRF;
	
	//Scythe Room found
	private bool sRF;
	
	//Paranoid Room found
	private bool pRF;
	
	//Instrument Room found
	private bool iRF;
	
	//Level 01 fake found
	private bool l01F;
	
	//Garbage ritual found
	private bool gaF;
	
	//Amount of dead level 02 students
	private int failds;

	//keycard found
	private bool keyPickedUp;
	//doorOpened
	private bool keyDoorOpened;

	//achievements:
	private bool SPECIAL_PATIENT;
	/// <summary>
	/// Achievement fields use the achievement names directly. Their accessors below double the
	/// first letter, because a property cannot share a name with a field in the same class.
	/// </summary>
	private bool HISTORY_STUDENT;
	private bool IN_THE_YEAR_3000;
	private bool MASOCHIST;
	private bool STALKER;
	private bool UNKNOWN;
	private bool HIPSTER;
	private bool ANTI_HIPSTER;
	private bool FUNNY_HAT_HOARDER;
	private bool HAT_HOARDER;
	private bool CONTROL_FREAK;
	private bool ESCAPE_PLANNER;
	private bool GOOD_LISTENER;
	private bool ART_MUSEUM_VISITOR;
	private bool DISCO_TIME;
	private bool COWARD;
	private bool RAIDER_OF_TOMBS;
	private bool DOG_WHISPERER;
	private bool BELIEVER;
	private bool PATIENT_PATIENT;
	private bool BASIC_FRIDAY;
	private bool DREAM_CHASER;
	private bool FAKE_POPE;
	private bool LOST;
	private bool BUILDING_INSPECTOR;
	private bool MUST_BUY;
	private bool UNDERSTANDER_OF_EVERYTHING;

	

	/// <summary>
	/// Builds the state of a fresh game: every flag false and the student count zero. C# would give
	/// fields these defaults anyway; the assignments spell the start values out.
	/// </summary>
	public CleanSave(){
		//Level 1
	l1C = false;
	
	//Level 2
	l2C = false;
	
	//Level 3
	l3C = false;
	
	//Level 4
	l4C = false;
	
	//Level 5
	l5C = false;
	
	//Level 6
	l6C = false;
	
	//Level 7
	l7C = false;
	
	//Level 8
	l8C = false;
	
	//Level 9
	l9C = false;
	// The second level 9 flag is reset together with the first.
	l9C2 = false;
	
	//Art 01
	a01C = false;
	
	//Art 02
	a02C = false;
	
	//Art 03
	a03C = false;
	
	//Art 04
	a04C = false;
	
	//Art 05
	a05C = false;
	
	//Art 06
	a06C = false;
	
	//Art 07
	a07C = false;
	
	//Art 08
	a08C = false;
	
	//Art 09
	a09C = false;

	//Art 10
	a10C = false;

	//Art 11
	a11C = false;

	//Art 12
	a12C = false;

	//Art 13
	a13C = false;

	//Art 14
	a14C = false;

	//Art 15
	a15C = false;

	//Art 16
	a16C = false;

	//Art 17
	a17C = false;

	//Alien
	alFr = false;
	
	//Ribbon number 01
	rN01C = false;
	
	//Ribbon number 02
	rN02C = false;
	
	//Ribbon number 03
	rN03C = false;
	
	//Ribbon number 04
	rN04C = false;
	
	//Ribbon number 05
	rN05C = false;
	
	//Ribbon number 06.1
	rN061C = false;
	
	//Ribbon number 06.2
	rN062C = false;
	
	//Ribbon number 07
	rN07C = false;
	
	//Ribbon number 08
	rN08C = false;
	
	//Ribbon number 09
	rN09C = false;
	
	//Ribbon number 10
	rN10C = false;
	
	//Ribbon number 11
	rN11C = false;
	
	//Ribbon number 12
	rN12C = false;
	
	//Ribbon number 13
	rN13C = false;
	
	//Ribbon number 14
	rN14C = false;
	
	//Ribbon number 15
	rN15C = false;
	
	//Ribbon number 16
	rN16C = false;
	
	//Hat 01 found
	h01F = false;
	
	//Hat 02 found
	h02F = false;
	
	//Hat 03 found
	h03F = false;
	
	//Hat 04 found
	h04F = false;
	
	//Hat 05 found
	h05F = false;
	
	//Hat 06 found
	h06F = false;
	
	//Hat 07 found
	h07F = false;

	//Hat 08 found
	H08F = false;
	
	//White Hat 01
	wH01 = false;
	
	//White Hat 02
	wH02 = false;
	
	//White Hat 03
	wH03 = false;
	
	//White Hat 04
	wH04 = false;
	
	//White Hat 05
	wH05 = false;
	
	//White Hat 06
	wH06 = false;
	
	//White Hat 07
	wH07 = false;
	
	//White Hat 08
	WH08 = false;
	
	//Greenscreen Room found
	grF = false;
	
	// Sewers Found
	sF = false;
	
	// Dog Found
	dF = false;
	
	//Art Room found
	aRF = false;
	
	//Scythe Room found
	sRF = false;
	
	//Paranoid Room found
	pRF = false;
	
	//Instrument Room found
	iRF = false;
	
	//Level 01 fake found
	l01F = false;
	
	//Garbage ritual found
	gaF = false;
	
	//Amount of dead level 02 students
	failds = 0;

	//Key card found:
	keyPickedUp = false;
	// The keycard pickup and the keycard door are stored as two separate flags, so a card can be
	// held with the door still closed.
	keyDoorOpened = false;


	//achievements states
	SPECIAL_PATIENT = false;
	// Every achievement starts unearned.
	HISTORY_STUDENT = false;
	IN_THE_YEAR_3000 = false;
	MASOCHIST = false;
	STALKER = false;
	UNKNOWN = false;
	HIPSTER = false;
	ANTI_HIPSTER = false;
	FUNNY_HAT_HOARDER = false;
	HAT_HOARDER = false;
	CONTROL_FREAK = false;
	ESCAPE_PLANNER = false;
	GOOD_LISTENER = false;
	ART_MUSEUM_VISITOR = false;
	DISCO_TIME = false;
	COWARD = false;
	RAIDER_OF_TOMBS = false;
	DOG_WHISPERER = false;
	BELIEVER = false;
	PATIENT_PATIENT = false;
	BASIC_FRIDAY = false;
	DREAM_CHASER = false;
	FAKE_POPE = false;
	LOST = false;
	BUILDING_INSPECTOR = false;
	MUST_BUY = false;
	UNDERSTANDER_OF_EVERYTHING = false;
	
}//end of constructor
	
//STATE GETTERS
	//Level 1
	public bool L1C{
		// The level, art, alien, ribbon and hat 01 to 07 properties have no setter. Outside this
		// class they can only be read.
		get{ return l1C; }
	}
	
	//Level 2
	public bool L2C{
		get{ return l2C; }
	}
	
	//Level 3
	public bool L3C{
		get{ return l3C; }
	}
	
	//Level 4
	public bool L4C{
		get{ return l4C; }
	}
	
	//Level 5
	public bool L5C{
		get{ return l5C; }
	}
	
	//Level 6
	public bool L6C{
		get{ return l6C; }
	}
	
	//Level 7
	public bool L7C{
		get{ return l7C; }
	}
	
	//Level 8
	public bool L8C{
		get{ return l8C; }
	}
	
	//Level 9
	public bool L9C{
		get{ return l9C; }
	}
	
	/// <summary>
	/// Read-only, like the first level 9 flag.
	/// </summary>
	public bool L9C2{
		get{ return l9C2; }
	}
	
	//Art 01
	public bool A01C{
		get{ return a01C; }
	}
	
	//Art 02
	public bool A02C{
		get{ return a02C; }
	}
	
	//Art 03
	public bool A03C{
		get{ return a03C; }
	}
	
	//Art 04
	public bool A04C{
		get{ return a04C; }
	}
	
	//Art 05
	public bool A05C{
		get{ return a05C; }
	}
	
	//Art 06
	public bool A06C{
		get{ return a06C; }
	}
	
	//Art 07
	public bool A07C{
		get{ return a07C; }
	}
	
	//Art 08
	public bool A08C{
		get{ return a08C; }
	}
	
	//Art 09
	public bool A09C{
		get{ return a09C; }
	}
	
	//Art 10
	public bool A10C{
		get{ return a10C; }
	}

	//Art 11
	public bool A11C{
		get{ return a11C; }
	}

	//Art 12
	public bool A12C{
		get{ return a12C; }
	}

	//Art 13
	public bool A13C{
		get{ return a13C; }
	}

	//Art 14
	public bool A14C{
		get{ return a14C; }
	}

	//Art 15
	public bool A15C{
		get{ return a15C; }
	}

	//Art 16
	public bool A16C{
		get{ return a16C; }
	}

	//Art 17
	public bool A17C{
		get{ return a17C; }
	}

	//Alien freed
	public bool AlFr{
		// Read-only. It has no setter, unlike the room-found flags further down.
		get{ return alFr; }
	}
	
	//Ribbon number 01
	public bool RN01C{
		get{ return rN01C; }
	}
	
	//Ribbon number 02
	public bool RN02C{
		get{ return rN02C; }
	}
	
	//Ribbon number 03
	public bool RN03C{
		get{ return rN03C; }
	}
	
	//Ribbon number 04
	public bool RN04C{
		get{ return rN04C; }
	}
	
	//Ribbon number 05
	public bool RN05C{
		get{ return rN05C; }
	}
	
	//Ribbon number 06.1
	public bool RN061C{
		get{ return rN061C; }
	}
	
	//Ribbon number 06.2
	public bool RN062C{
		get{ return rN062C; }
	}
	
	//Ribbon number 07
	public bool RN07C{
		get{ return rN07C; }
	}
	
	//Ribbon number 08
	public bool RN08C{
		get{ return rN08C; }
	}
	
	//Ribbon number 09
	public bool RN09C{
		get{ return rN09C; }
	}
	
	//Ribbon number 10
	public bool RN10C{
		get{ return rN10C; }
	}
	
	//Ribbon number 11
	public bool RN11C{
		get{ return rN11C; }
	}
	
	//Ribbon number 12
	public bool RN12C{
		get{ return rN12C; }
	}
	
	//Ribbon number 13
	public bool RN13C{
		get{ return rN13C; }
	}
	
	//Ribbon number 14
	public bool RN14C{
		get{ return rN14C; }
	}
	
	//Ribbon number 15
	public bool RN15C{
		get{ return rN15C; }
	}
	
	//Ribbon number 16
	public bool RN16C{
		get{ return rN16C; }
	}
	
	//Hat 01 found
	public bool H01F{
		// Hats 01 to 07 are get-only. Hat 08 further down has a setter.
		get{ return h01F; }
	}
	
	//Hat 02 found
	public bool H02F{
		get{ return h02F; }
	}
	
	//Hat 03 found
	public bool H03F{
		get{ return h03F; }
	}
	
	//Hat 04 found
	public bool H04F{
		get{ return h04F; }
	}
	
	//Hat 05 found
	public bool H05F{
		get{ return h05F; }
	}
	
	//Hat 06 found
	public bool H06F{
		get{ return h06F; }
	}
	
	//Hat 07 found
	public bool H07F{
		get{ return h07F; }
	}
	
	//White Hat 01
	public bool WH01{
		// White hats 01 to 07 are get-only. White hat 08 has a setter.
		get{ return wH01; }
	}
	
	//White Hat 02
	public bool WH02{
		get{ return wH02; }
	}
	
	//White Hat 03
	public bool WH03{
		get{ return wH03; }
	}
	
	//White Hat 04
	public bool WH04{
		get{ return wH04; }
	}
	
	//White Hat 05
	public bool WH05{
		get{ return wH05; }
	}
	
	//White Hat 06
	public bool WH06{
		get{ return wH06; }
	}
	
	//White Hat 07
	public bool WH07{
		get{ return wH07; }
	}	
	
	//Greenscreen Room found
	public bool GrF {
		// From here on, the properties can also be written from outside the class.
		get{ return grF; }
		set { grF = value; }
	}
	
	// Sewers Found
	public bool SF {
		get{ return sF; }
		set{ sF = value; }
	}
	
	// Dog Found
	public bool DF {
		get{ return dF; }
		set{ dF = value; }
	}
	
	//Art Room found
	public bool ARF {
		get{ return aRF; }
		set{ aRF = value; }
	}
	
	//Scythe Room found
	public bool SRF {
		get{ return sRF; }
		set{ sRF = value; }
	}
	
	//Paranoid Room found
	public bool PRF {
		get{ return pRF; }
		set{ pRF = value; }
	}
	
	//Instrument Room found
	public bool IRF {
		get{ return iRF; }
		set{ iRF = value; }
	}
	
	//Level 01 fake found
	public bool L01F {
		get{ return l01F; }
		set{ l01F = value; }
	}
	
	//Garbage ritual found
	public bool GaF {
		get{ return gaF; }
		set{ gaF = value; }
	}

	//Hat 08 found
	public bool H08F{
		// Unlike hats 01 to 07, this one can be set from outside.
		get{ return h08F; }
		set{ h08F = value; }
	}

	//White Hat 08
	public bool WH08{
		// Read-write, unlike white hats 01 to 07.
		get{ return wH08; }
		set{ wH08 = value; }
	}


	
	//Amount of dead level 02 students
	public int Failds{
		// Counts dead level 2 students. No range check is made, so any int, including a negative
		// one, is stored as given.
		get{ return failds; }
		set{ failds = value; }
	}

	/// <summary>
	/// Pairs with KeyPickedUp. The two can be set independently of each other.
	/// </summary>
	public bool KeyDoorOpened{
		get{ return keyDoorOpened; }
		set{ keyDoorOpened = value; }
	}

	/// <summary>
	/// Stores whether the keycard was taken, separately from whether its door was opened.
	/// </summary>
	public bool KeyPickedUp{
		get{ return keyPickedUp; }
		set{keyPickedUp = value;}
	}

	/// <summary>
	/// The doubled first letter keeps the property name distinct from its field. The same pattern
	/// is used for every achievement below.
	/// </summary>
	public bool UUNDERSTANDER_OF_EVERYTHING{
		get{ return UNDERSTANDER_OF_EVERYTHING; }
		set{UNDERSTANDER_OF_EVERYTHING = value;}
	}

	public bool MMUST_BUY{
		get{ return MUST_BUY; }
		set{MUST_BUY = value;}
	}

	public bool BBUILDING_INSPECTOR{
		get{ return BUILDING_INSPECTOR; }
		set{BUILDING_INSPECTOR = value;}
	}

	public bool LLOST{
		get{ return LOST; }
		set{LOST = value;}
	}

	public bool FFAKE_POPE{
		get{ return FAKE_POPE; }
		set{FAKE_POPE = value;}
	}

	public bool DDREAM_CHASER{
		get{ return DREAM_CHASER; }
		set{DREAM_CHASER = value;}
	}

	public bool BBASIC_FRIDAY{
		get{ return BASIC_FRIDAY; }
		set{BASIC_FRIDAY = value;}
	}

	public bool PPATIENT_PATIENT{
		get{ return PATIENT_PATIENT; }
		set{PATIENT_PATIENT = value;}
	}

	public bool BBELIEVER{
		get{ return BELIEVER; }
		set{BELIEVER = value;}
	}

	public bool DDOG_WHISPERER{
		get{ return DOG_WHISPERER; }
		set{DOG_WHISPERER = value;}
	}

	public bool RRAIDER_OF_TOMBS{
		get{ return RAIDER_OF_TOMBS; }
		set{RAIDER_OF_TOMBS = value;}
	}

	public bool CCOWARD{
		get{ return COWARD; }
		set{COWARD = value;}
	}

	public bool DDISCO_TIME{
		get{ return DISCO_TIME; }
		set{DISCO_TIME = value;}
	}

	public bool AART_MUSEUM_VISITOR{
		get{ return ART_MUSEUM_VISITOR; }
		set{ART_MUSEUM_VISITOR = value;}
	}

	public bool GGOOD_LISTENER{
		get{ return GOOD_LISTENER; }
		set{GOOD_LISTENER = value;}
	}

	public bool EESCAPE_PLANNER{
		get{ return ESCAPE_PLANNER; }
		set{ESCAPE_PLANNER = value;}
	}

	public bool CCONTROL_FREAK{
		get{ return CONTROL_FREAK; }
		set{CONTROL_FREAK = value;}
	}

	public bool HHAT_HOARDER{
		get{ return HAT_HOARDER; }
		set{HAT_HOARDER = value;}
	}

	public bool FFUNNY_HAT_HOARDER
	{
		get{ return FUNNY_HAT_HOARDER; }
		set{FUNNY_HAT_HOARDER = value;}
	}

	public bool AANTI_HIPSTER{
		get{ return ANTI_HIPSTER; }
		set{ANTI_HIPSTER = value;}
	}

	public bool HHIPSTER{
		get{ return HIPSTER; }
		set{HIPSTER = value;}
	}

	public bool UUNKNOWN{
		get{ return UNKNOWN; }
		set{UNKNOWN = value;}
	}

	public bool SSTALKER{
		get{ return STALKER; }
		set{STALKER = value;}
	}

	public bool MMASOCHIST{
		get{ return MASOCHIST; }
		set{MASOCHIST = value;}
	}

	public bool IIN_THE_YEAR_3000{
		get{ return IN_THE_YEAR_3000; }
		set{IN_THE_YEAR_3000 = value;}
	}

	/// <summary>
	/// This is the save-side copy of the achievement that entering the ML7 room grants.
	/// </summary>
	public bool HHISTORY_STUDENT{
		get{ return HISTORY_STUDENT; }
		set{HISTORY_STUDENT = value;}
	}

	public bool SSPECIAL_PATIENT{
		get{ return SPECIAL_PATIENT; }
		set{SPECIAL_PATIENT = value;}
	}
}
