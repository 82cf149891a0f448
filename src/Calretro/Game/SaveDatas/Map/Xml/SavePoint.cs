/*
 * Saved resume point: level name and zone index, as XML attributes.
 */
using System.Xml.Serialization;

namespace Calretro.Game.SaveDatas.Map.Xml {
    public class SavePoint {
        [XmlAttribute("level")] public string level;
        [XmlAttribute("zone")] public int zone;
    }
}
