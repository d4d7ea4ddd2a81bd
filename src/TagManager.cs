using UnityEngine;

public class TagManager
{

	//Place all the tags here
	public const string DUMMY_TARGET_HEAD = "DummyHead";
	public const string DUMMY_TARGET_BASE = "DummyBase";
}
