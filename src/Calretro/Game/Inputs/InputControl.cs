/*
 * Keeps the control settings as a singleton that survives scene loads: Awake starts from defaults
 * and replaces them with controls.xml from the persistent data folder when that file exists, and
 * SaveProperty writes the current settings back over it.
 */
namespace Calretro.Game.Inputs
{
	using System.IO;
	using System.Xml.Serialization;
	using Singleton;
	using UnityEngine;

	public class InputControl : SingleDontDestroy<InputControl>
	{
		public static readonly string FILE = "controls.xml";

		public PropertyControl controlHandling;

		private readonly XmlSerializer serializer = new XmlSerializer(typeof(PropertyControl));

		private static string path
		{
			get { return Path.Combine(Application.persistentDataPath, FILE); }
		}

		public override void Awake()
		{
			base.Awake();

			controlHandling = new PropertyControl();
			if (File.Exists(path))
			{
				using (var stream = File.OpenRead(path))
					controlHandling = (PropertyControl)serializer.Deserialize(stream);
			}
		}

		public void SaveProperty()
		{
			using (var stream = File.Create(path))
				serializer.Serialize(stream, controlHandling);
		}
	}
}
