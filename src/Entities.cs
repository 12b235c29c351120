/*
 * Maps a questionnaire database to LINQ to SQL entity classes: users, question types, questions,
 * options and user answers, plus one flat read-only row type for the answer view. Every table
 * class except Answer_View derives from Entities, and each property setter follows one order: it
 * compares the values, raises PropertyChanging, assigns the field and then raises PropertyChanged.
 * That lets a DataContext's change tracker record only real edits. The tables form a chain:
 * QuestionType owns Questions, Question owns Options, and Options and Users each own UserAnswers.
 * Parent EntitySet callbacks and child reference setters call each other so that both ends of a
 * link, and the copied foreign key, stay in step. A raw foreign key id can only be set while its
 * reference has not yet been loaded or assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Questionnaire.DataEntities
{
	/// <summary>
	/// Maps dbo.Users. Its UserAnswer set holds the UserAnswer rows whose userId equals this row's
	/// userId.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Users")]
	public class Users : Entities
	{
		
		/// <summary>
		/// The database fills this identity value. Until the row is inserted it holds the decimal
		/// default, 0.
		/// </summary>
		private decimal _userId;
		
		private string _nickname;
		
		private System.Nullable<bool> _sex;
		
		private System.Nullable<int> _age;
		
		private string _work;
		
		private string _internetTime;
		
		/// <summary>
		/// Created in the constructor and never reassigned, so it is never null and always keeps
		/// its attach and detach callbacks.
		/// </summary>
		private EntitySet<UserAnswer> _UserAnswer;

		#region 构造函数
		public Users()
        {
            // The set calls the first callback when an item is added and the second when one is
            // removed. Adding a UserAnswer here therefore also points that answer's Users back at
            // this object.
            this._UserAnswer = new EntitySet<UserAnswer>(new Action<UserAnswer>(this.attach_UserAnswer), new Action<UserAnswer>(this.detach_UserAnswer));
        }
        #endregion
        
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert tells LINQ to SQL that the database produces this
		/// value and that it is read back after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal userId
		{
			get
			{
				return this._userId;
			}
			set
			{
				// Skipping equal values keeps the tracker from seeing a no-op as an edit. Raising
				// Changing before the assignment lets a tracking DataContext capture the original
				// value first.
				if ((this._userId != value))
				{
					this.SendPropertyChanging();
					this._userId = value;
					this.SendPropertyChanged("userId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nickname", DbType="VarChar(32)")]
		public string nickname
		{
			get
			{
				return this._nickname;
			}
			set
			{
				if ((this._nickname != value))
				{
					this.SendPropertyChanging();
					this._nickname = value;
					this.SendPropertyChanged("nickname");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sex", DbType="Bit")]
		public System.Nullable<bool> sex
		{
			get
			{
				return this._sex;
			}
			set
			{
				if ((this._sex != value))
				{
					this.SendPropertyChanging();
					this._sex = value;
					this.SendPropertyChanged("sex");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_age", DbType="Int")]
		public System.Nullable<int> age
		{
			get
			{
				return this._age;
			}
			set
			{
				if ((this._age != value))
				{
					this.SendPropertyChanging();
					this._age = value;
					this.SendPropertyChanged("age");
				}
			}
		}
		
		/// <summary>
		/// The brackets quote the column name in the generated SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_work", DbType="VarChar(128)", Name="[work]")]
		public string work
		{
			get
			{
				return this._work;
			}
			set
			{
				if ((this._work != value))
				{
					this.SendPropertyChanging();
					this._work = value;
					this.SendPropertyChanged("work");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_internetTime", DbType="VarChar(128)")]
		public string internetTime
		{
			get
			{
				return this._internetTime;
			}
			set
			{
				if ((this._internetTime != value))
				{
					this.SendPropertyChanging();
					this._internetTime = value;
					this.SendPropertyChanged("internetTime");
				}
			}
		}
		
		/// <summary>
		/// This is the parent side of the Users_UserAnswer link: this.userId is matched against
		/// UserAnswer.userId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Users_UserAnswer", Storage="_UserAnswer", ThisKey="userId", OtherKey="userId")]
		public EntitySet<UserAnswer> UserAnswer
		{
			get
			{
				return this._UserAnswer;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object, so
				// the callbacks wired in the constructor stay in effect.
				this._UserAnswer.Assign(value);
			}
		}

		#region 附属代码
		/// <summary>
		/// Setting entity.Users runs the UserAnswer.Users setter. That setter unlinks the answer
		/// from any earlier Users and copies this userId into the answer's key.
		/// </summary>
		private void attach_UserAnswer(UserAnswer entity)
        {
            // Tells the tracker that this parent is about to change because its collection
            // membership is changing.
            this.SendPropertyChanging();
            entity.Users = this;
        }

        /// <summary>
        /// Setting entity.Users to null clears the answer's userId back to null through the
        /// UserAnswer.Users setter.
        /// </summary>
        private void detach_UserAnswer(UserAnswer entity)
        {
            this.SendPropertyChanging();
            entity.Users = null;
        }
		#endregion
	}
	
	/// <summary>
	/// Base class for the mapped table classes. It holds the two change events and the helpers that
	/// every property setter calls.
	/// </summary>
	[Serializable]
	public class Entities: INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance with an empty property name serves every PropertyChanging
		/// event. Handlers therefore learn that the object is changing, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		public event PropertyChangingEventHandler PropertyChanging;
				
		public event PropertyChangedEventHandler PropertyChanged;
				
		/// <summary>
		/// Virtual, so a derived class can replace how the changing notice is raised. It does
		/// nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, this builds new event arguments carrying the property's name
		/// on each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Maps dbo.Options. Each option belongs to one Question through questionId and owns the
	/// UserAnswer rows that share its optionId.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Options")]
	public class Options : Entities
	{
		
		private decimal _optionId;
		
		private System.Nullable<decimal> _questionId;
		
		private string _optionName;
		
		private System.Nullable<int> _optionScroe;
		
		private EntitySet<UserAnswer> _UserAnswer;
		
		private EntityRef<Question> _Question;
		
		#region 构造函数
		public Options()
        {
            this._UserAnswer = new EntitySet<UserAnswer>(new Action<UserAnswer>(this.attach_UserAnswer), new Action<UserAnswer>(this.detach_UserAnswer));
            // An empty reference has neither a loaded nor an assigned value, so the questionId
            // setter stays usable until Question is set or loaded.
            this._Question = default(EntityRef<Question>);
        }
        #endregion
        
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_optionId", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal optionId
		{
			get
			{
				return this._optionId;
			}
			set
			{
				if ((this._optionId != value))
				{
					this.SendPropertyChanging();
					this._optionId = value;
					this.SendPropertyChanged("optionId");
				}
			}
		}
		
		/// <summary>
		/// The raw foreign key. When Question is assigned, its setter overwrites this field
		/// directly with the parent's key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_questionId", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> questionId
		{
			get
			{
				return this._questionId;
			}
			set
			{
				if ((this._questionId != value))
				{
					// Once the Question reference is loaded or assigned, editing the key alone
					// would leave the two out of step, so the setter throws. Example: after
					// opt.Question = q with q.questionId 5, setting opt.questionId = 6 throws.
					// Setting opt.questionId = 5 passes silently, because the equality check comes
					// first.
					if (this._Question.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._questionId = value;
					this.SendPropertyChanged("questionId");
				}
			}
		}
		
		/// <summary>
		/// The database column is NOT NULL, and CanBeNull=false records that in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_optionName", DbType="VarChar(128) NOT NULL", CanBeNull=false)]
		public string optionName
		{
			get
			{
				return this._optionName;
			}
			set
			{
				if ((this._optionName != value))
				{
					this.SendPropertyChanging();
					this._optionName = value;
					this.SendPropertyChanged("optionName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_optionScroe", DbType="Int")]
		public System.Nullable<int> optionScroe
		{
			get
			{
				return this._optionScroe;
			}
			set
			{
				if ((this._optionScroe != value))
				{
					this.SendPropertyChanging();
					this._optionScroe = value;
					this.SendPropertyChanged("optionScroe");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Options_UserAnswer", Storage="_UserAnswer", ThisKey="optionId", OtherKey="optionId")]
		public EntitySet<UserAnswer> UserAnswer
		{
			get
			{
				return this._UserAnswer;
			}
			set
			{
				this._UserAnswer.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the one that holds the key, questionId, pointing at
		/// Question.questionId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Question_Options", Storage="_Question", ThisKey="questionId", OtherKey="questionId", IsForeignKey=true)]
		public Question Question
		{
			get
			{
				return this._Question.Entity;
			}
			set
			{
				Question previousValue = this._Question.Entity;
				// The second condition lets the first assignment through even when the value is
				// unchanged. For example, setting null on a new option marks the reference as
				// assigned, after which the questionId setter throws.
				if (((previousValue != value) 
							|| (this._Question.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. Remove runs
						// Question.detach_Options, which sets Question to null again. That nested
						// call finds the entity already null and the reference assigned, so it
						// does nothing and the recursion ends.
						this._Question.Entity = null;
						previousValue.Options.Remove(this);
					}
					this._Question.Entity = value;
					if ((value != null))
					{
						// Add runs attach_Options, which assigns this same Question back. The
						// entity already matches and the reference is assigned, so that nested
						// call is a no-op.
						value.Options.Add(this);
						// Copies the parent's current key. For a Question not yet inserted, that
						// key is still 0.
						this._questionId = value.questionId;
					}
					else
					{
						// Clearing the reference also clears the foreign key to null.
						this._questionId = default(Nullable<decimal>);
					}
					this.SendPropertyChanged("Question");
				}
			}
		}

		#region 附属代码
		/// <summary>
		/// Setting entity.Options moves the answer under this option and copies optionId into the
		/// answer.
		/// </summary>
		private void attach_UserAnswer(UserAnswer entity)
        {
            this.SendPropertyChanging();
            entity.Options = this;
        }

        private void detach_UserAnswer(UserAnswer entity)
        {
            this.SendPropertyChanging();
            entity.Options = null;
        }
		#endregion
	}
	
	/// <summary>
	/// Maps dbo.AnswerView as one flat row, with columns matching fields of Users, UserAnswer,
	/// QuestionType, Question and Options. It does not derive from Entities, raises no events and
	/// marks no primary key, so LINQ to SQL can read these rows but not update them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnswerView")]
	public class Answer_View
	{
		
		private decimal _userId;
		
		private string _nickname;
		
		private System.Nullable<bool> _sex;
		
		private System.Nullable<int> _age;
		
		private string _work;
		
		private string _internetTime;
		
		private System.Nullable<System.DateTime> _testDate;
		
		private string _typeName;
		
		private decimal _questionId;
		
		private string _questionName;
		
		private string _optionName;
		
		private System.Nullable<decimal> _optionId;
		
		private decimal _typeId;
		
		public Answer_View()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", DbType="Decimal(18,0) NOT NULL")]
		public decimal userId
		{
			get
			{
				return this._userId;
			}
			set
			{
				// The setters in this class only compare and assign. No tracker is notified.
				if ((this._userId != value))
				{
					this._userId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nickname", DbType="VarChar(32)")]
		public string nickname
		{
			get
			{
				return this._nickname;
			}
			set
			{
				if ((this._nickname != value))
				{
					this._nickname = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sex", DbType="Bit")]
		public System.Nullable<bool> sex
		{
			get
			{
				return this._sex;
			}
			set
			{
				if ((this._sex != value))
				{
					this._sex = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_age", DbType="Int")]
		public System.Nullable<int> age
		{
			get
			{
				return this._age;
			}
			set
			{
				if ((this._age != value))
				{
					this._age = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_work", DbType="VarChar(128)", Name="[work]")]
		public string work
		{
			get
			{
				return this._work;
			}
			set
			{
				if ((this._work != value))
				{
					this._work = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_internetTime", DbType="VarChar(128)")]
		public string internetTime
		{
			get
			{
				return this._internetTime;
			}
			set
			{
				if ((this._internetTime != value))
				{
					this._internetTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_testDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> testDate
		{
			get
			{
				return this._testDate;
			}
			set
			{
				if ((this._testDate != value))
				{
					this._testDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeName", DbType="VarChar(128) NOT NULL", CanBeNull=false)]
		public string typeName
		{
			get
			{
				return this._typeName;
			}
			set
			{
				if ((this._typeName != value))
				{
					this._typeName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_questionId", DbType="Decimal(18,0) NOT NULL")]
		public decimal questionId
		{
			get
			{
				return this._questionId;
			}
			set
			{
				if ((this._questionId != value))
				{
					this._questionId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_questionName", DbType="VarChar(128)")]
		public string questionName
		{
			get
			{
				return this._questionName;
			}
			set
			{
				if ((this._questionName != value))
				{
					this._questionName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_optionName", DbType="VarChar(128) NOT NULL", CanBeNull=false)]
		public string optionName
		{
			get
			{
				return this._optionName;
			}
			set
			{
				if ((this._optionName != value))
				{
					this._optionName = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable here, while questionId and typeId are NOT NULL in this view.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_optionId", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> optionId
		{
			get
			{
				return this._optionId;
			}
			set
			{
				if ((this._optionId != value))
				{
					this._optionId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeId", DbType="Decimal(18,0) NOT NULL")]
		public decimal typeId
		{
			get
			{
				return this._typeId;
			}
			set
			{
				if ((this._typeId != value))
				{
					this._typeId = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Maps dbo.Question, the middle of the chain. It belongs to a QuestionType through typeId and
	/// owns Options through questionId.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Question")]
	public class Question : Entities
	{
		
		private decimal _questionId;
		
		private System.Nullable<decimal> _typeId;
		
		private string _questionName;
		
		private System.Nullable<int> _questionScroe;
		
		private EntitySet<Options> _Options;
		
		private EntityRef<QuestionType> _QuestionType;
		
		private System.Nullable<bool> _isMultSele;

		#region 构造函数
		public Question()
        {
            // The Options set's callbacks keep each option's Question reference and questionId in
            // step with membership in this set.
            this._Options = new EntitySet<Options>(new Action<Options>(this.attach_Options), new Action<Options>(this.detach_Options));
            this._QuestionType = default(EntityRef<QuestionType>);
        }
        #endregion
        
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_questionId", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal questionId
		{
			get
			{
				return this._questionId;
			}
			set
			{
				if ((this._questionId != value))
				{
					this.SendPropertyChanging();
					this._questionId = value;
					this.SendPropertyChanged("questionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeId", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> typeId
		{
			get
			{
				return this._typeId;
			}
			set
			{
				if ((this._typeId != value))
				{
					// Same rule as Options.questionId: once QuestionType is loaded or assigned,
					// change the link through QuestionType rather than through typeId.
					if (this._QuestionType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._typeId = value;
					this.SendPropertyChanged("typeId");
				}
			}
		}
		
		/// <summary>
		/// The explicit Name matches the property name, so the column maps exactly as it would
		/// without it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_questionName", DbType="VarChar(128)", Name="questionName")]
		public string questionName
		{
			get
			{
				return this._questionName;
			}
			set
			{
				if ((this._questionName != value))
				{
					this.SendPropertyChanging();
					this._questionName = value;
					this.SendPropertyChanged("questionName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_questionScroe", DbType="Int")]
		public System.Nullable<int> questionScroe
		{
			get
			{
				return this._questionScroe;
			}
			set
			{
				if ((this._questionScroe != value))
				{
					this.SendPropertyChanging();
					this._questionScroe = value;
					this.SendPropertyChanged("questionScroe");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isMultSele", DbType="Bit")]
		public System.Nullable<bool> isMultSele
		{
			get
			{
				return this._isMultSele;
			}
			set
			{
				if ((this._isMultSele != value))
				{
					this.SendPropertyChanging();
					this._isMultSele = value;
					this.SendPropertyChanged("isMultSele");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Question_Options", Storage="_Options", ThisKey="questionId", OtherKey="questionId")]
		public EntitySet<Options> Options
		{
			get
			{
				return this._Options;
			}
			set
			{
				this._Options.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the child side of QuestionType_Question: typeId here points at
		/// QuestionType.typeId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QuestionType_Question", Storage="_QuestionType", ThisKey="typeId", OtherKey="typeId", IsForeignKey=true)]
		public QuestionType QuestionType
		{
			get
			{
				return this._QuestionType.Entity;
			}
			set
			{
				QuestionType previousValue = this._QuestionType.Entity;
				// Enters when the target differs or the reference was never set. A repeated
				// assignment of the same loaded type raises no events.
				if (((previousValue != value) 
							|| (this._QuestionType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._QuestionType.Entity = null;
						// Remove triggers QuestionType.detach_Question. The reference is already
						// null at that point, so the nested setter returns without acting.
						previousValue.Question.Remove(this);
					}
					this._QuestionType.Entity = value;
					if ((value != null))
					{
						value.Question.Add(this);
						// Copies the type's key. An unsaved QuestionType still has typeId 0.
						this._typeId = value.typeId;
					}
					else
					{
						this._typeId = default(Nullable<decimal>);
					}
					this.SendPropertyChanged("QuestionType");
				}
			}
		}

		#region 附属代码
		/// <summary>
		/// Called by the Options set on add. It makes the option's Question point here and copies
		/// questionId into it.
		/// </summary>
		private void attach_Options(Options entity)
        {
            this.SendPropertyChanging();
            entity.Question = this;
        }

        /// <summary>
        /// Called on remove. It unlinks the option and sets its questionId to null.
        /// </summary>
        private void detach_Options(Options entity)
        {
            this.SendPropertyChanging();
            entity.Question = null;
        }
		#endregion
	}
	
	/// <summary>
	/// Maps dbo.UserAnswer. Each row links one Users row and one Options row through two separate
	/// foreign keys, each guarded like the other key setters.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserAnswer")]
	public class UserAnswer : Entities
	{
		
		private decimal _answerId;
		
		private System.Nullable<decimal> _userId;
		
		private System.Nullable<decimal> _optionId;
		
		/// <summary>
		/// Nullable. Nothing in these classes fills it automatically.
		/// </summary>
		private System.Nullable<System.DateTime> _testDate;
		
		private EntityRef<Options> _Options;
		
		private EntityRef<Users> _Users;

		#region 构造函数
		public UserAnswer()
        {
            // Both references start empty, so userId and optionId can be set directly until a
            // reference is loaded or assigned.
            this._Options = default(EntityRef<Options>);
            this._Users = default(EntityRef<Users>);
        }
        #endregion
        
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_answerId", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal answerId
		{
			get
			{
				return this._answerId;
			}
			set
			{
				if ((this._answerId != value))
				{
					this.SendPropertyChanging();
					this._answerId = value;
					this.SendPropertyChanged("answerId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> userId
		{
			get
			{
				return this._userId;
			}
			set
			{
				if ((this._userId != value))
				{
					// Throws once Users is loaded or assigned. Set Users instead, which copies the
					// key.
					if (this._Users.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._userId = value;
					this.SendPropertyChanged("userId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_optionId", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> optionId
		{
			get
			{
				return this._optionId;
			}
			set
			{
				if ((this._optionId != value))
				{
					// The same guard applies to the Options reference.
					if (this._Options.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._optionId = value;
					this.SendPropertyChanged("optionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_testDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> testDate
		{
			get
			{
				return this._testDate;
			}
			set
			{
				if ((this._testDate != value))
				{
					this.SendPropertyChanging();
					this._testDate = value;
					this.SendPropertyChanged("testDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Options_UserAnswer", Storage="_Options", ThisKey="optionId", OtherKey="optionId", IsForeignKey=true)]
		public Options Options
		{
			get
			{
				return this._Options.Entity;
			}
			set
			{
				Options previousValue = this._Options.Entity;
				// Same unlink-then-link order as Options.Question. The nested callbacks fired by
				// Remove and Add find the reference already updated and do nothing.
				if (((previousValue != value) 
							|| (this._Options.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Options.Entity = null;
						previousValue.UserAnswer.Remove(this);
					}
					this._Options.Entity = value;
					if ((value != null))
					{
						value.UserAnswer.Add(this);
						// Takes the option's key. An option not yet inserted gives 0.
						this._optionId = value.optionId;
					}
					else
					{
						this._optionId = default(Nullable<decimal>);
					}
					this.SendPropertyChanged("Options");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Users_UserAnswer", Storage="_Users", ThisKey="userId", OtherKey="userId", IsForeignKey=true)]
		public Users Users
		{
			get
			{
				return this._Users.Entity;
			}
			set
			{
				Users previousValue = this._Users.Entity;
				// Moving an answer from user A to user B removes it from A.UserAnswer, adds it to
				// B.UserAnswer and sets userId to B.userId.
				if (((previousValue != value) 
							|| (this._Users.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Users.Entity = null;
						previousValue.UserAnswer.Remove(this);
					}
					this._Users.Entity = value;
					if ((value != null))
					{
						value.UserAnswer.Add(this);
						this._userId = value.userId;
					}
					else
					{
						// A null user leaves the answer with a null userId.
						this._userId = default(Nullable<decimal>);
					}
					this.SendPropertyChanged("Users");
				}
			}
		}
	}
	
	/// <summary>
	/// Maps dbo.QuestionType, the top of the chain. Its Question set holds the questions whose
	/// typeId matches this typeId.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.QuestionType")]
	public class QuestionType : Entities
	{
		
		private decimal _typeId;
		
		private string _typeName;
		
		private EntitySet<Question> _Question;

		#region 构造函数
		public QuestionType()
        {
            this._Question = new EntitySet<Question>(new Action<Question>(this.attach_Question), new Action<Question>(this.detach_Question));
        }
        #endregion
        
		/// <summary>
		/// An identity key that the database fills on insert. Children that copy it earlier receive
		/// 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeId", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal typeId
		{
			get
			{
				return this._typeId;
			}
			set
			{
				if ((this._typeId != value))
				{
					this.SendPropertyChanging();
					this._typeId = value;
					this.SendPropertyChanged("typeId");
				}
			}
		}
		
		/// <summary>
		/// The type's name. The database column is NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_typeName", DbType="VarChar(128) NOT NULL", CanBeNull=false)]
		public string typeName
		{
			get
			{
				return this._typeName;
			}
			set
			{
				if ((this._typeName != value))
				{
					this.SendPropertyChanging();
					this._typeName = value;
					this.SendPropertyChanged("typeName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QuestionType_Question", Storage="_Question", ThisKey="typeId", OtherKey="typeId")]
		public EntitySet<Question> Question
		{
			get
			{
				return this._Question;
			}
			set
			{
				// Replaces the set's contents and keeps the same set object and callbacks.
				this._Question.Assign(value);
			}
		}

		#region 附属代码
		/// <summary>
		/// Makes the question's QuestionType point here, which also sets its typeId through the
		/// Question setter.
		/// </summary>
		private void attach_Question(Question entity)
        {
            this.SendPropertyChanging();
            entity.QuestionType = this;
        }

        /// <summary>
        /// Clears the question's link and sets its typeId to null.
        /// </summary>
        private void detach_Question(Question entity)
        {
            this.SendPropertyChanging();
            entity.QuestionType = null;
        }
		#endregion
	}
}
#pragma warning restore 1591
