/*
 * Tests without a laid-out scene: finding the cash counter under a root, and a Weapon's XML form.
 */
namespace Calretro.Tests
{
	using System.IO;
	using System.Xml.Serialization;
	using Game.Gui;
	using Game.SaveDatas.Map.Xml;
	using UnityEngine;
	using UnityEngine.UI;
	using Xunit;

	public class StandaloneTests
	{
		[Fact]
		public void TheCashCounterIsFoundUnderItsRoot()
		{
			var root = new GameObject("Canvas").transform;
			// Build must return null until UI_Cash/_count exists and holds a Text.
			Assert.Null(UICach.Build(root));
			var cash = new GameObject("UI_Cash").transform;
			cash.SetParent(root);
			Assert.Null(UICach.Build(root));
			var count = new GameObject("_count").transform;
			count.SetParent(cash);
			Assert.Null(UICach.Build(root));

			var text = (Text)count.gameObject.AddComponent(typeof(Text));
			text.text = "5";
			var counter = UICach.Build(root);
			Assert.Equal("5", counter.Text);
			// Writing the counter's text must change the Text component itself.
			counter.Text = "6";
			Assert.Equal("6", text.text);
		}

		[Fact]
		public void AWeaponIsWrittenWithItsNameAsAttribute()
		{
			var serializer = new XmlSerializer(typeof(Weapon));
			var writer = new StringWriter();
			serializer.Serialize(writer, new Weapon("gun"));
			// The name must be written as an attribute and read back unchanged.
			Assert.Contains("name=\"gun\"", writer.ToString());
			Assert.Equal("gun", ((Weapon)serializer.Deserialize(new StringReader(writer.ToString()))).name);
		}
	}
}
