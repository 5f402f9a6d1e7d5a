using UnityEngine;
//Stores scripting information about how this segment of the screen should respond to user input.
[System.Serializable]
public class CALVETIAScriptSubHotspot {
	/// <summary>
	/// Only Name is set here; Hotspot and the other strings stay null, and both flags false, until
	/// assigned.
	/// </summary>
	public CALVETIAScriptSubHotspot (string _strName)  
	{ 
		Name = _strName;
	} 

	/// <summary>
	/// Parent region of this sub-area, which callers set after construction.
	/// </summary>
	public CALVETIAScriptHotspot Hotspot {
        get;
        set;
    }
	public string Name {
        get;
        set;
    }
    public bool ShowInventory {
        get;
        set;
    }
    public string ScriptCode {
        get;
        set;
    }
	public bool AllUsedCount {
        get;
        set;
    }
    public string AllUsedCountOverride {
        get;
        set;
    }
	public string ScriptScreenName {
        get;
        set;
    }
}
