/*
 * Stores one weapon entry, with its name serialized as a "name" XML attribute.
 */
using System.Xml.Serialization;

namespace Calretro.Game.SaveDatas.Map.Xml {
    public class Weapon {
        [XmlAttribute("name")] public string name;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while
        /// deserializing.
        /// </summary>
        public Weapon() {
        }

        public Weapon(string name) {
            this.name = name;
        }
    }
}
