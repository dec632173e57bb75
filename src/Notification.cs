/*
 * Holds the data for one local notification. The constructor fills every property; the optional
 * ones default to no repeat, null texts and sound, and no vibration. Each property is a plain
 * get/set pair over a private field, with no checks.
 */
using System;


public class Notification {
	

	/// <summary>
	/// A millisToRepeat of 0 is the default; Id and IdString are both stored as given.
	/// </summary>
	public Notification(int id, string idString, DateTime timeToFire, long millisToRepeat = 0, string status = null, string title = null, string content = null, bool vibrate = false, string customSoundId = null) {
		this.Id = id;
		this.IdString = idString;
		this.TimeToFire = timeToFire;
		this.MillisToRepeat = millisToRepeat;
		this.Status = status;
		this.Title = title;
		this.Content = content;
		this.Vibrate = vibrate;
		this.CustomSoundId = customSoundId;
	}

	#region Properties

	private int id;
	public int Id {
		get {
			return this.id;
		}
		set {
			this.id = value;
		}
	}

	private string idString;
	public string IdString {
		get {
			return this.idString;
		}
		set {
			this.idString = value;
		}
	}

	private DateTime timeToFire;
	public DateTime TimeToFire {
		get {
			return this.timeToFire;
		}
		set {
			this.timeToFire = value;
		}
	}

	private long millisToRepeat;
	public long MillisToRepeat {
		get {
			return this.millisToRepeat;
		}
		set {
			this.millisToRepeat = value;
		}
	}

	private string status;
	public string Status {
		get {
			return this.status;
		}
		set {
			this.status = value;
		}
	}

	private string title;
	public string Title {
		get {
			return this.title;
		}
		set {
			this.title = value;
		}
	}

	private string content;
	public string Content {
		get {
			return this.content;
		}
		set {
			this.content = value;
		}
	}

	private bool vibrate;
	public bool Vibrate {
		get {
			return this.vibrate;
		}
		set {
			this.vibrate = value;
		}
	}

	private string customSoundId;
	public string CustomSoundId {
		get {
			return this.customSoundId;
		}
		set {
			this.customSoundId = value;
		}
	}

	#endregion
}
