// The start: does the engine's part around the menu scene. It builds the scene, runs its frames, and
// passes on the commands typed on standard input, one a line: `<object> <member> [value]`.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

GameObject scene = MenuScene.Build();
RunFramesAndShow();
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length < 2) {
		Console.WriteLine("Type: <object> <member> [value]");
		continue;
	}
	try {
		Tap(words[0], words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
	} catch (Exception e) {
		Console.WriteLine(e.GetType().Name + ": " + e.Message);
	}
	RunFramesAndShow();
}

// Calls the member on the object or on the first of its components that has it, as a button would.
void Tap(string objectName, string member, string value){
	GameObject target = MenuScene.Find(scene, objectName);
	if (target == null) {
		Console.WriteLine("No object named " + objectName);
		return;
	}
	foreach (object part in new object[] { target }.Concat(target.GetComponents<Component>())) {
		PropertyInfo property = part.GetType().GetProperty(member);
		if (property != null && value == null) {
			Console.WriteLine(member + " = " + property.GetValue(part));
			return;
		}
		if (property != null) {
			property.SetValue(part, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
			return;
		}
		MethodInfo method = part.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == (value == null ? 0 : 1));
		if (method != null) {
			object[] arguments = value == null ? null : new object[] { Convert.ChangeType(value, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			object result = method.Invoke(part, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			if (method.ReturnType != typeof(void))
				Console.WriteLine(member + " = " + result);
			return;
		}
	}
	Console.WriteLine(objectName + " has no member " + member + (value == null ? string.Empty : " taking a value"));
}

// Frames until the coroutines end, four simulated seconds at most, then what the panels show.
void RunFramesAndShow(){
	for (int frame = 0; frame < 200 && Engine.RunFrame(); frame++) {
	}
	Show(scene.transform, string.Empty);
	Console.WriteLine("--");
}

// What the open panels show: each active Text's text and each active Image's sprite.
void Show(Transform parent, string path){
	for (int i = 0; i < parent.childCount; i++) {
		GameObject child = parent.GetChild(i).gameObject;
		if (!child.activeSelf)
			continue;
		Text text = child.GetComponent<Text>();
		Image image = child.GetComponent<Image>();
		if (text)
			Console.WriteLine(path + child.name + ": " + text.text);
		if (image)
			Console.WriteLine(path + child.name + ": [" + image.sprite.name + "]");
		Show(child.transform, path + child.name + "/");
	}
}
