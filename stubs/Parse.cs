// Stand-in for the Parse SDK (the game's backend server is not rebuilt): the signed-in player's record,
// whose saved values stand for the server's copy, kept in memory.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseUser
	{
		public static ParseUser CurrentUser = new ParseUser();
		public Dictionary<string, object> values = new Dictionary<string, object>();
		public Dictionary<string, object> saved = new Dictionary<string, object>();

		public object this[string key]
		{
			set { values[key] = value; }
		}

		public Task SaveAsync()
		{
			saved = new Dictionary<string, object>(values);
			return Task.CompletedTask;
		}
	}
}
