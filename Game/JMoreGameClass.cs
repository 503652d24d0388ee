/*
 * Plain data record for one promoted game: store URL, ids, and an optional texture, button and
 * image name.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;
using UnityEngine.UI;


public class JMoreGameClass
{
    public string marketUrl;
    public string gameId;
    public string comId;
    public string appExtraImageName;
    public Texture2D texture;
    public Button button;
    public string url;
}
