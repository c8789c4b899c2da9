using UnityEngine;
using System.Collections;
using System.Xml;

/// <summary>
/// Loads the promo image and its store id that XmlImage shows, first and End pairs, from the XML
/// whose address LoadRemotePolicy hands on.
/// </summary>
public class LoadXmlImage : MonoBehaviour {
	public Sprite mySprite;
	public string GooglePlayId;
	public Sprite mySpriteEnd;
	public string GooglePlayIdEnd;

	public void ParseDataServer(string isOn, string url){
		if (isOn.Equals ("on")) {
			StartCoroutine (WaitForRequestData (new WWW (url), false));
		}
	}

	public void ParseDataServerEnd(string isOn, string url){
		if (isOn.Equals ("on")) {
			StartCoroutine (WaitForRequestData (new WWW (url), true));
		}
	}

	/// <summary>
	/// The XML's root holds the store id in its first child and the image's address in its second.
	/// </summary>
	IEnumerator WaitForRequestData(WWW www, bool isEnd){
		yield return www;
		if (www.error == null) {
			XmlDocument xmldoc = new XmlDocument ();
			xmldoc.XmlResolver = null;
			xmldoc.LoadXml (www.text);
			string id = xmldoc.DocumentElement.ChildNodes [0].InnerText;
			WWW image = new WWW (xmldoc.DocumentElement.ChildNodes [1].InnerText);
			yield return image;
			if (image.error == null) {
				Texture2D tex = image.texture;
				Sprite sprite = Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
				if (isEnd) {
					mySpriteEnd = sprite;
					GooglePlayIdEnd = id;
				} else {
					mySprite = sprite;
					GooglePlayId = id;
				}
			}
		}
	}
}
