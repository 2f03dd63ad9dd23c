// The example: starts Heritage at its intro and plays it from console commands on stdin (see README).
using System;

Game.Begin("intro");
Game.Run(Console.In);
