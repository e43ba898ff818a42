/*
 * Holds public fields for two sets of three icons (left, right and third), each with two URL
 * strings and a Texture2D; nothing here fills or reads them.
 */
using UnityEngine;

public class AdDetails
{
	public AdDetails ()
	{
	}

	public string LeftIconURL;
	public string RightIconURL;
	public string ThirdIconURL;
	public string LeftIconTextureURL;
	public string RightIconTextureURL;
	public string thirdIconTextureURL;

	public string LeftIcon1URL;
	public string RightIcon1URL;
	public string ThirdIcon1URL;
	public string LeftIcon1TextureURL;
	public string RightIcon1TextureURL;
	public string thirdIcon1TextureURL;


	/// <summary>
	/// Texture slots matching the URL fields above, one per icon.
	/// </summary>
	public Texture2D LeftIconTexture;
	public Texture2D RightIconTexture;
	public Texture2D ThirdIconTexture;

	public Texture2D LeftIcon1Texture;
	public Texture2D RightIcon1Texture;
	public Texture2D ThirdIcon1Texture;

}
