// Starts the game and plays it on what a person types, a line at a time, until the input ends or
// the game quits.
using System;
using UnityEngine;

Scenes.Start ();
Console.Write (Session.Screen ());
string line;
while (!Host.quit && (line = Console.ReadLine ()) != null) {
	line = line.Trim ();
	if (line == "") {
		continue;
	}
	if (Session.Line (line)) {
		Console.Write (Session.Screen ());
	} else {
		Console.WriteLine ("nothing on screen takes \"" + line + "\"");
	}
}
