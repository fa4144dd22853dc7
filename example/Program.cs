// The start: reads the host's commands, one a line, and prints what each one changed.
using System;
using UnityEngine;

var host = new Host();
for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
	Console.Write(host.Run(line));
