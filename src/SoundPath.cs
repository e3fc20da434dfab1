/*
 * Holds the string keys for sound effects; setShow passes win to SoundManager.playEffect.
 */
using UnityEngine;

public class SoundPath {
	
	public const string bg = "BG";		//背景音
	public const string snip="jianxiangzi";//剪刀
	public const string drops = "drops";//落雪
	public const string down0 = "down0";
	public const string down1 = "down";//下落
	public const string Button = "Button";//按钮
	public const string selectBox="selectBox";
	public const string win="win";
	public const string downLose="downLose";

	/// <summary>
	/// The private constructor stops instantiation, so the keys are read only as constants.
	/// </summary>
	private SoundPath() {
	}
}
