/*
 * One action's binding as an XML element, with the action and key as attributes.
 */
namespace Calretro.Game.Inputs
{
	using System.Xml.Serialization;

	public class PropertyKey
	{
		public enum KeyType
		{
			up, down, left, right, fire, jump, gunThrow
		}

		[XmlAttribute("type")] public KeyType type;
		[XmlAttribute("key")] public string key;
	}
}
