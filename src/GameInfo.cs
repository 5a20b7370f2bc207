/*
 * Holds the player's three stats and three affection counters, all starting at zero, and formats
 * them as labelled text.
 */
namespace test
{
	public class GameInfo
	{
		public GameInfo()
		{
			Strength = 0;
			Intelligence = 0;
			Charisma = 0;
			
			AffectionEllie = 0;
			AffectionLia = 0;
			AffectionVera = 0;
		}
		
		public int Strength 
		{
			get;
			set;
		}
		public int Intelligence 
		{
			get;
			set;
		}
		public int Charisma 
		{
			get;
			set;
		}
		public int AffectionEllie
		{
			get;
			set;
		}
		public int AffectionLia
		{
			get;
			set;
		}
		public int AffectionVera
		{
			get;
			set;
		}
		/// <summary>
		/// Each label is followed by its value on a line of its own, so Strength 3 gives the line
		/// "Str: 3".
		/// </summary>
		public string WriteStats()
		{
			return "Str: " + Strength + "\nInt: " + Intelligence + "\nCha: " + Charisma + "\nAffectionEllie: " + AffectionEllie + "\nAffectionLia: " + AffectionLia +  "\nAffectionVera: " + AffectionVera;
		}
	}
}
