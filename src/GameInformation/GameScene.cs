/*
 * Stores one scene's data as passed in and can dump most of it as labelled text. The scene data is
 * a background, a portrait, dialogue lines, choices, an attribute, fork entries and a next value.
 * The constructor assigns references directly, so the lists stay shared with the caller and later
 * changes on either side are visible to both.
 */
using System;
using System.Collections.Generic;

namespace test.GameInformation
{
	class GameScene
	{
		/// <summary>
		/// Nothing is validated or copied here, so a null or empty argument is stored exactly as
		/// given.
		/// </summary>
		public GameScene(string identifier, string bg, string portrait, List<string> dialogue, List<string> choice, string attribute, List<string> fork, string next)
		{
			Identifier = identifier;
			BG = bg;
			Portrait = portrait;
			Dialogue = dialogue;
			Choice = choice; 
			Attribute = attribute; 
			Fork = fork; 
			Next = next;
		}
		public string Identifier
		{
			get;
			set;
		}
		public string BG
		{
			get;
			set;
		}
		public string Portrait
		{
			get;
			set;
		}
		public List<string> Dialogue
		{
			get;
			set;
		}
		public List<string> Choice 
		{
			get;
			set;
		}
		public string Attribute 
		{
			get;
			set;
		}
		public List<string> Fork 
		{
			get;
			set;
		}
		public string Next
		{
			get;
			set;
		}
		/// <summary>
		/// Identifier is left out of the dump, and each list is joined with ", ", so an empty list
		/// leaves its label blank.
		/// </summary>
		public string WriteAll()
		{
			return "BG: " + BG + "\nPORTRAIT: " + Portrait + "\nATTR: " + Attribute + "\nNEXT: " + Next + "\nFORK: " + string.Join (", ", Fork) + "\nCHOICE: " + string.Join (", ", Choice) + "\nDIALOGUE: " + string.Join (", ", Dialogue) + "\n";
		}
	}
}
