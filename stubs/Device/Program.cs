// Stand-in for Android's launcher: starts the app's MainLauncher activity on the device stand-in, prints
// the screen when the activity changes, and takes tap, select, back and show from standard input.
using Android.App;
using System;

var device = new Device();
device.ActivityChanged += activity => Console.WriteLine(device.Screen());
device.Launch(typeof(PingTestAndroid.Resource).Assembly);
string line;
while ((line = Console.ReadLine()) != null)
    device.Run(() => { Console.WriteLine(device.Command(line)); return line; });
