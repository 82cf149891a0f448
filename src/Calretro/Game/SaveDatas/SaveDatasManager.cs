/*
 * Scene-surviving singleton for the save point: Awake reads savepoint.xml from the persistent data
 * folder when it exists, otherwise savePoint stays null and isSavePoint is false. OnLoadContinue
 * loads the saved level, so it needs a save point.
 */
namespace Calretro.Game.SaveDatas
{
	using System.IO;
	using System.Xml.Serialization;
	using Fx;
	using Map.Xml;
	using Singleton;
	using UnityEngine;

	public class SaveDatasManager : SingleDontDestroy<SaveDatasManager>
	{
		public static readonly string FILE = "savepoint.xml";

		public SavePoint savePoint;

		public bool isSavePoint
		{
			get { return savePoint != null; }
		}

		public override void Awake()
		{
			base.Awake();

			var path = Path.Combine(Application.persistentDataPath, FILE);
			if (File.Exists(path))
			{
				using (var stream = File.OpenRead(path))
					savePoint = (SavePoint)new XmlSerializer(typeof(SavePoint)).Deserialize(stream);
			}
		}

		public void OnLoadContinue()
		{
			FxLoaderView.LoadScene(savePoint.level);
		}
	}
}
