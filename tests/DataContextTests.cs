/*
 * NewDatabase returns an open connection on a fresh database with the schema applied. Save inserts
 * a fixed graph through one DataContext and returns the answers with their generated keys filled
 * in. Each test then reads through new contexts on that same connection, so the values checked
 * come from the database rather than from the saving context's objects. Together the tests cover
 * written-back keys and foreign keys, queries, loading associations on demand, updates and
 * deletes, and the view's joined columns.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.Linq;
using Questionnaire.DataEntities;
using SqlServerStandIn;
using Xunit;

namespace Questionnaire.Tests
{
	/// <summary>Each test runs on a fresh in-memory database behind the SQL Server stand-in.</summary>
	public class DataContextTests
	{
		/// <summary>
		/// The caller owns the returned open connection and must dispose it; the database is gone
		/// once the connection closes.
		/// </summary>
		private static StandInConnection NewDatabase()
		{
			var connection = new StandInConnection("Data Source=:memory:");
			connection.Open();
			var schema = connection.CreateCommand();
			schema.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
			schema.ExecuteNonQuery();
			return connection;
		}

		/// <summary>Saves one type, one question with options A and B, and ann (answers B) and bob (answers A).</summary>
		private static UserAnswer[] Save(StandInConnection connection)
		{
			var type = new QuestionType { typeName = "single" };
			var question = new Question { questionName = "Q", QuestionType = type };
			var a = new Options { optionName = "A", Question = question };
			var b = new Options { optionName = "B", Question = question };
			var ann = new Users { nickname = "ann", age = 24, work = "nurse" };
			var bob = new Users { nickname = "bob", age = 31, work = "driver" };
			// The answers, options and question are never passed to InsertOnSubmit; they are saved
			// through their links to the type and the users. They are returned so the tests can
			// read the keys written back to them.
			var answers = new[]
			{
				new UserAnswer { Users = ann, Options = b, testDate = new DateTime(2026, 12, 1) },
				new UserAnswer { Users = bob, Options = a, testDate = new DateTime(2026, 12, 2) },
			};
			var db = new DataContext(connection);
			db.GetTable<QuestionType>().InsertOnSubmit(type);
			db.GetTable<Users>().InsertOnSubmit(ann);
			db.GetTable<Users>().InsertOnSubmit(bob);
			db.SubmitChanges();
			return answers;
		}

		[Fact]
		public void SubmitChangesInsertsTheGraphAndBringsBackEveryKey()
		{
			using (var connection = NewDatabase())
			{
				var answers = Save(connection);
				// answers[0] is ann's with option B and answers[1] is bob's with option A, in the
				// order the array was built.
				Options b = answers[0].Options, a = answers[1].Options;
				Question question = a.Question;
				// 0m is the default decimal, so a nonzero typeId shows a key came back from the
				// insert.
				Assert.NotEqual(0m, question.QuestionType.typeId);
				Assert.Equal(question.QuestionType.typeId, question.typeId);
				Assert.NotEqual(0m, question.questionId);
				// The option keys are decimal? while questionId is decimal, hence the decimal?[]
				// on the expected side.
				Assert.Equal(new decimal?[] { question.questionId, question.questionId }, new[] { a.questionId, b.questionId });
				Assert.NotEqual(a.optionId, b.optionId);
				Assert.NotEqual(answers[0].Users.userId, answers[1].Users.userId);
				Assert.NotEqual(answers[0].answerId, answers[1].answerId);
				var saved = answers.OrderBy(x => x.answerId).ToList();
				// Each string is answerId:userId:optionId taken from the linked objects; if answer
				// 1 belongs to user 1 and option 2 it reads "1:1:2". Comparing it with the raw key
				// columns shows the foreign keys were set from the references.
				var expected = saved.Select(x => x.answerId + ":" + x.Users.userId + ":" + x.Options.optionId).ToList();
				Assert.Equal(expected, saved.Select(x => x.answerId + ":" + x.userId + ":" + x.optionId));

				// A new context reads the rows back, so equal strings show the database holds the
				// same keys.
				var read = new DataContext(connection).GetTable<UserAnswer>().OrderBy(x => x.answerId).ToList();
				Assert.Equal(expected, read.Select(x => x.answerId + ":" + x.userId + ":" + x.optionId));
				// Reaching typeName from an answer loads three associations in turn through the
				// new context.
				Assert.Equal("single", read[0].Options.Question.QuestionType.typeName);
			}
		}

		[Fact]
		public void QueriesFindRowsAssociationsLoadAndChangesAreWritten()
		{
			using (var connection = NewDatabase())
			{
				Save(connection);
				var db = new DataContext(connection);
				var users = db.GetTable<Users>();
				// Single throws unless exactly one user is a nurse.
				Assert.Equal("ann", users.Single(u => u.work == "nurse").nickname);
				Assert.Equal(new[] { "bob" }, users.Where(u => u.age > 30).Select(u => u.nickname));

				var option = db.GetTable<Options>().First(o => o.optionName == "B");
				Assert.Equal("Q", option.Question.questionName);
				// The question's options are sorted before comparing because their load order is
				// not fixed.
				Assert.Equal(new[] { "A", "B" }, option.Question.Options.Select(o => o.optionName).OrderBy(n => n));
				var answersPerOption = new List<string>();
				foreach (var each in db.GetTable<Options>().OrderBy(o => o.optionName))
				{
					answersPerOption.Add(each.optionName + ":" + string.Join(",", each.UserAnswer.Select(x => x.Users.nickname)));
				}
				Assert.Equal(new[] { "A:bob", "B:ann" }, answersPerOption);

				users.Single(u => u.nickname == "bob").age = 40;
				// option is B, whose only answer is ann's; Single would throw on any other count.
				// After SubmitChanges only bob's answer should remain.
				db.GetTable<UserAnswer>().DeleteOnSubmit(option.UserAnswer.Single());
				db.SubmitChanges();

				var check = new DataContext(connection);
				// Sorting by nickname puts ann first, so the expected ages are 24 unchanged and 40
				// as set above.
				Assert.Equal(new int?[] { 24, 40 }, check.GetTable<Users>().OrderBy(u => u.nickname).Select(u => u.age));
				Assert.Equal(new[] { "bob" }, check.GetTable<UserAnswer>().Select(x => x.Users.nickname));
			}
		}

		[Fact]
		public void AnswerViewGivesOneRowPerAnswerWithItsJoinedValues()
		{
			using (var connection = NewDatabase())
			{
				var answers = Save(connection);
				// The expected string joins the in-memory values with "|"; the rows are joined the
				// same way below, so testDate is formatted alike on both sides.
				var expected = answers.Select(x => string.Join("|", x.Users.userId, x.Users.nickname, x.Users.work, x.testDate,
					x.Options.Question.questionId, x.Options.Question.questionName, x.Options.Question.QuestionType.typeId,
					x.Options.Question.QuestionType.typeName, x.optionId, x.Options.optionName));
				// Sorting by nickname puts ann's row first, matching ann's answer at index 0 of
				// the saved array.
				var rows = new DataContext(connection).GetTable<Answer_View>().OrderBy(r => r.nickname).ToList();
				Assert.Equal(expected, rows.Select(r => string.Join("|", r.userId, r.nickname, r.work, r.testDate,
					r.questionId, r.questionName, r.typeId, r.typeName, r.optionId, r.optionName)));
			}
		}
	}
}
