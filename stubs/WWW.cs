// Stand-in for Unity's WWW and WWWForm, and for the game's score server that ScoreUI and SubmitScoreUI call (a game's
// server, not rebuilt). The stand-in server answers by the URL's path: savescore.aspx keeps the posted record;
// getscore.aspx answers the kept records, best score first, joined by "######" with their fields joined by "##":
// score, name, star, iconid, uid, two country fields, date. Nothing posts a country, so each country field is a
// single space: an empty field would put "####" in the answer, which ScoreUI would read as part of a separator.
// With no records it answers "NA"; any other URL answers an error. Records are kept while the program runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	public class WWW
	{
		public WWW(string url, WWWForm form)
		{
			Engine.Log("score server: " + url);
			text = ScoreServer.Answer(new Uri(url).AbsolutePath, form.fields);
			if (text == null) error = "404 Not Found";
			isDone = true;
		}

		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }
	}

	static class ScoreServer
	{
		internal static readonly List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();

		internal static string Answer(string path, Dictionary<string, string> form)
		{
			if (path.EndsWith("/savescore.aspx"))
			{
				records.Add(new Dictionary<string, string>(form));
				return "saved";
			}
			if (!path.EndsWith("/getscore.aspx")) return null;
			if (records.Count == 0) return "NA";
			return string.Join("######", records.OrderByDescending(r => int.Parse(r["score"])).Select(r =>
				string.Join("##", r["score"], r["name"], r["star"], r["iconid"], r["uid"], " ", " ", r["date"])));
		}
	}
}
