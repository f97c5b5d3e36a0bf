/*
 * Each non-blank line is split into words and handed to Command, which turns it into a click, a
 * tower choice, a wait or an Escape press on the game. While the command runs, standard output
 * goes to a buffer, so what the game prints (sounds, logs) ends up beside the board that Show
 * draws next. A missing word or bad number throws, and Main prints the help instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

// The start: loads the game's scene and plays it, a command a line from standard input.
static class Program {
	
	const string help = "commands: click X Y, sell X Y, select boomer|shooter, wait S, quit";
	
	static void Main()
	{
		GameManager gm = GameScene.Load();
		GameObject gameOver = GameObject.Find("HUD").transform.Find("GameOver").gameObject;
		bool overShown = false;
		string line;
		while(Application.isPlaying && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(word.Length == 0) { continue; }
			TextWriter console = Console.Out;
			var said = new StringWriter();
			Console.SetOut(said);
			try
			{
				Command(gm, word);
			}
			catch(Exception e) when(e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine(help);
			}
			Console.SetOut(console);
			var lines = said.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();
			// This fires only once, on the first command after which the HUD's GameOver child is
			// active.
			if(!overShown && gameOver.activeSelf)
			{
				overShown = true;
				lines.Add("GAME OVER");
			}
			Show(gm, lines);
		}
	}
	
	static void Command(GameManager gm, string[] word)
	{
		switch(word[0])
		{
			case "click":
			case "sell":
				GameScene.Click(gm, word[0] == "click" ? 0 : 1, int.Parse(word[1]), int.Parse(word[2]));
				break;
			case "select":
				gm.toolbar.selectedTowerType = word[1] == "shooter" ? Tower.Type.Shooter : Tower.Type.Boomer;
				break;
			case "wait":
				GameScene.Play(float.Parse(word[1], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "quit":
				Host.Press(KeyCode.Escape);
				Host.Frame(GameScene.frameLength);
				break;
			default:
				Console.WriteLine(help);
				break;
		}
	}
	
	//the status line, then the grid, top row first, with what the game said beside it
	static void Show(GameManager gm, List<string> said)
	{
		Console.WriteLine("time {0:0.00}  money {1}  lives {2}  kills {3}", Time.time, gm.money, gm.lives, gm.kills);
		var grid = new char[gm.gridsize_x, gm.gridsize_y];
		Mark(gm, grid, "Enemy", go => 'E');
		Mark(gm, grid, "Tower", go => go.GetComponent<Tower>().towerType == Tower.Type.Shooter ? 'S' : 'B');
		// Identical lines fold into one with a count, so three "sound: plink" lines become "sound:
		// plink x3".
		var beside = said.GroupBy(s => s.TrimEnd()).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key).ToList();
		// Rows run to the taller of the grid and the text, and rows below the grid carry only
		// text.
		for(int row = 0; row < Math.Max(gm.gridsize_y, beside.Count); row++)
		{
			string cells = "";
			for(int x = 0; x < gm.gridsize_x && row < gm.gridsize_y; x++)
			{
				// Grid y grows upward, so row 0 prints y = gridsize_y - 1, and an unset cell
				// ('\0') shows as '.'.
				cells += grid[x, gm.gridsize_y - 1 - row] == '\0' ? '.' : grid[x, gm.gridsize_y - 1 - row];
			}
			Console.WriteLine((cells.PadRight(gm.gridsize_x) + "   " + (row < beside.Count ? beside[row] : "")).TrimEnd());
		}
	}
	
	static void Mark(GameManager gm, char[,] grid, string tag, Func<GameObject, char> letter)
	{
		foreach(GameObject go in GameObject.FindGameObjectsWithTag(tag))
		{
			// Rounding snaps a position to the nearest square: with offset 0 and spacing 1, x 2.4
			// gives column 2. Objects off the grid are skipped.
			int x = (int)Math.Round((go.transform.position.x - gm.gridOffset.x) / gm.gridSpacing);
			int y = (int)Math.Round((go.transform.position.y - gm.gridOffset.y) / gm.gridSpacing);
			if(x >= 0 && x < gm.gridsize_x && y >= 0 && y < gm.gridsize_y)
			{
				grid[x, y] = letter(go);
			}
		}
	}
}
