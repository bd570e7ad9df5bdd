/*
 * Plain data holder for one user: id, name, a texture and a score, passed through FbEvents.
 */
using UnityEngine;

public class FbUser
{
	public string id;
	public string name;
	public Texture2D texture;
	public int score;
}
