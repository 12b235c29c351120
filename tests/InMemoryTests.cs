/*
 * Checks the entity classes with no database at all. One test checks that setting either end of an
 * association updates the other end and the raw foreign-key value. Another checks that a raw
 * foreign-key setter throws once its reference is assigned, unless the value is unchanged. The
 * third finds, by reflection, every Entities subclass in that assembly and each of their
 * ColumnAttribute properties. It checks that each one raises PropertyChanging before the write and
 * PropertyChanged after it, and raises nothing when the same value is set again. New mapped
 * columns are covered without edits here, as long as their type is in the values table.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using Questionnaire.DataEntities;
using Xunit;

namespace Questionnaire.Tests
{
	public class InMemoryTests
	{
		[Fact]
		public void LinkingKeepsBothSidesAndTheKeysInStep()
		{
			// typeId 7 on the type is what question.typeId is expected to pick up once the
			// reference is set.
			var type = new QuestionType { typeId = 7 };
			var question = new Question { questionId = 11, QuestionType = type };
			Assert.Contains(question, type.Question);
			Assert.Equal(7m, question.typeId);

			var option = new Options { optionId = 13 };
			question.Options.Add(option);
			Assert.Same(question, option.Question);
			Assert.Equal(11m, option.questionId);

			var ann = new Users { userId = 3 };
			var bob = new Users { userId = 5 };
			var answer = new UserAnswer { Users = ann, Options = option };
			Assert.Contains(answer, ann.UserAnswer);
			Assert.Contains(answer, option.UserAnswer);
			Assert.Equal(new decimal?[] { 3, 13 }, new[] { answer.userId, answer.optionId });

			// Reassigning moves the answer from ann's collection to bob's, and userId follows from
			// 3 to 5.
			answer.Users = bob;
			Assert.DoesNotContain(answer, ann.UserAnswer);
			Assert.Contains(answer, bob.UserAnswer);
			Assert.Equal(5m, answer.userId);

			// Removing the option from the collection is expected to clear both its reference and
			// its key to null.
			question.Options.Remove(option);
			Assert.Null(option.Question);
			Assert.Null(option.questionId);
		}

		[Fact]
		public void RawKeyIsLockedOnceItsReferenceIsAssigned()
		{
			// With no reference assigned, the raw keys can be set directly.
			var fresh = new UserAnswer { userId = 5, optionId = 6 };
			Assert.Equal(new decimal?[] { 5, 6 }, new[] { fresh.userId, fresh.optionId });

			var question = new Question { QuestionType = new QuestionType { typeId = 1 } };
			var option = new Options { Question = new Question { questionId = 2 } };
			var answer = new UserAnswer { Users = new Users { userId = 3 }, Options = new Options { optionId = 4 } };
			Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => question.typeId = 9);
			Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => option.questionId = 9);
			Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => answer.userId = 9);
			Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => answer.optionId = 9);
			// Setting the key to the value its reference already has (2) does not throw; only a
			// different value like 9 does.
			option.questionId = 2;
			Assert.Equal(new decimal?[] { 1, 2, 3, 4 }, new[] { question.typeId, option.questionId, answer.userId, answer.optionId });
		}

		[Fact]
		public void EverySetterRaisesChangingBeforeAndChangedWithItsName()
		{
			// One value per column type; a column of any other type makes the lookup below throw
			// KeyNotFoundException. Each value differs from its type's default, so the first set
			// is a real change.
			var values = new Dictionary<Type, object> { { typeof(decimal), 5m }, { typeof(int), 5 }, { typeof(bool), true }, { typeof(string), "x" }, { typeof(DateTime), new DateTime(2026, 1, 2) } };
			var tracked = typeof(Entities).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Entities)));
			foreach (var property in tracked.SelectMany(t => t.GetProperties()).Where(p => p.IsDefined(typeof(ColumnAttribute), false)))
			{
				// A fresh entity per property keeps one property's events out of another's list.
				var entity = (Entities)Activator.CreateInstance(property.DeclaringType);
				object value = values[Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType];
				var seen = new List<string>();
				// Recording whether the property already holds the value tells the order:
				// "changing False" means the event came before the field was written.
				entity.PropertyChanging += (sender, e) => seen.Add("changing " + Equals(property.GetValue(entity), value));
				entity.PropertyChanged += (sender, e) => seen.Add("changed " + e.PropertyName + " " + Equals(property.GetValue(entity), value));
				property.SetValue(entity, value);
				// The second set repeats the value and must raise nothing, so exactly two entries
				// are expected.
				property.SetValue(entity, value);
				Assert.Equal(new[] { "changing False", "changed " + property.Name + " True" }, seen);
			}

			// The association properties carry no ColumnAttribute, so they are checked here: each
			// assignment raises PropertyChanged with that property's name.
			var answer = new UserAnswer();
			var names = new List<string>();
			answer.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
			answer.Users = new Users();
			answer.Options = new Options();
			Assert.Equal(new[] { "Users", "Options" }, names);
		}
	}
}
