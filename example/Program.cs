/*
 * Builds one question with two options and two users who each answer it. Only the type and the
 * users go to InsertOnSubmit; the question, options and answers reach the database through their
 * links to those objects. A second context changes one row and deletes another. Print reads with a
 * fresh context each time, so what it shows comes from the database, not from objects the saving
 * context already holds. The schema must run before the first context, and every context shares
 * the one open connection.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;
using Questionnaire.DataEntities;
using SqlServerStandIn;

namespace Questionnaire.Example
{
	/// <summary>
	/// Saves a small questionnaire through a DataContext, reads it back with a new one, then
	/// changes and deletes a row. The database is the SQL Server stand-in, in memory.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			// The in-memory database lives only while this connection is open, so every
			// DataContext below is handed this connection instead of a connection string of its
			// own.
			using (var connection = new StandInConnection("Data Source=:memory:"))
			{
				connection.Open();
				var schema = connection.CreateCommand();
				// schema.sql is read from the program's base directory, so it has to be copied
				// beside the built program.
				schema.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
				schema.ExecuteNonQuery();

				var type = new QuestionType { typeName = "single choice" };
				var question = new Question { questionName = "How long are you online a day?", questionScroe = 10, isMultSele = false, QuestionType = type };
				var little = new Options { optionName = "under an hour", optionScroe = 2, Question = question };
				var much = new Options { optionName = "over three hours", optionScroe = 8, Question = question };
				var ann = new Users { nickname = "ann", sex = false, age = 24, work = "nurse", internetTime = "evenings" };
				var bob = new Users { nickname = "bob", sex = true, age = 31, work = "driver", internetTime = "nights" };
				// The answers are added through each user's UserAnswer collection with only
				// Options set, so their user link comes from the collection they are in.
				ann.UserAnswer.Add(new UserAnswer { Options = much, testDate = new DateTime(2026, 12, 1) });
				bob.UserAnswer.Add(new UserAnswer { Options = little, testDate = new DateTime(2026, 12, 2) });

				var save = new DataContext(connection);
				save.GetTable<QuestionType>().InsertOnSubmit(type);
				save.GetTable<Users>().InsertOnSubmit(ann);
				save.GetTable<Users>().InsertOnSubmit(bob);
				// A single SubmitChanges writes every new row reachable from the three roots and
				// fills the generated keys back into the objects.
				save.SubmitChanges();
				Print(connection, "Saved");

				var change = new DataContext(connection);
				// Single throws unless exactly one user is named ann. The changed age is only
				// tracked here and is written by SubmitChanges below.
				change.GetTable<Users>().Single(u => u.nickname == "ann").age = 25;
				var answers = change.GetTable<UserAnswer>();
				// First throws if bob has no answer. The filter through a.Users becomes a join in
				// the query.
				answers.DeleteOnSubmit(answers.First(a => a.Users.nickname == "bob"));
				change.SubmitChanges();
				Print(connection, "After ann's age is changed and bob's answer is deleted");
			}
		}

		private static void Print(StandInConnection connection, string heading)
		{
			// A new context for every Print so nothing cached by the contexts that saved or
			// changed rows is shown.
			var read = new DataContext(connection);
			Console.WriteLine(heading + ":");
			foreach (var row in read.GetTable<Answer_View>().OrderBy(r => r.userId))
			{
				Console.WriteLine("  {0} ({1}, {2}) answered \"{3}\" [{4}] with \"{5}\" (option {6}) on {7:yyyy-MM-dd}",
					row.nickname, row.age, row.work, row.questionName, row.typeName, row.optionName, row.optionId, row.testDate);
			}
			foreach (var option in read.GetTable<Options>())
			{
				// Count loads each option's answers on demand. After the delete, "under an hour"
				// shows 0 answers, because bob's deleted answer was its only one.
				Console.WriteLine("  option {0} \"{1}\": {2} answer(s)", option.optionId, option.optionName, option.UserAnswer.Count);
			}
		}
	}
}
