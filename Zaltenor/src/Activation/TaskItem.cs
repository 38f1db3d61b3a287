using System;
using DevExpress.XtraEditors.DXErrorProvider;
using Dialogs;
using Zaltenor.MV.Providers.Preferences;

namespace Activation
{
    /// <summary>
    /// Class to encapsulate a task with its error information.
    /// </summary>
    internal class TaskItem : IDXDataErrorInfo
    {
        private int mProgress;
        private DateTime mCreatedTime;
        private DateTime? mStartDate;
        private DateTime? mDueDate;
        private DateTime? mReminderDate;
        private string mTitle;
        private string mNote;
        private TaskState mState;
        private StorageType mOwner;
        private MailSummary mMeta;

        /// <summary>
        /// Constructor.
        /// </summary>
        internal TaskItem(string title, StorageType owner)
            : this(title, owner, DateTime.Now)
        {
        }

        private int mRevision = 1;

        /// <summary>
        /// Constructor.
        /// </summary>
        internal TaskItem(string title, StorageType owner, DateTime createdTime)
        {
            mTitle = title;
            mOwner = owner;
            mCreatedTime = createdTime;
        }

        /// <summary>
        /// Gets the revision.
        /// </summary>
        public int GetRevision()
        {
            return mRevision;
        }

        /// <summary>
        /// Sets the revision.
        /// </summary>
        public void SetRevision(int value)
        {
            mRevision = value;
        }

        /// <summary>
        /// Gets the progress in percent.
        /// </summary>
        public int GetProgress()
        {
            return mProgress;
        }

        /// <summary>
        /// Sets the progress in percent and adjusts the state.
        /// </summary>
        public void SetProgress(int value)
        {
            // Progress is clamped to 0..100; for example 150 is stored as 100 and -5 as 0.
            if (value < 0)
            {
                value = 0;
            }
            if (value > 100)
            {
                value = 100;
            }
            // Returning on an unchanged value stops the recursion with SetStatusValue, which sets
            // progress back to this method.
            if (mProgress == value)
            {
                return;
            }
            mProgress = value;
            // Reaching 100 marks the task completed; a value between 1 and 99 moves it to the
            // in-progress state.
            if (mProgress == 100)
            {
                this.SetStatusValue(TaskState.Completed);
            }
            if (mProgress > 0 && mProgress < 100)
            {
                this.SetStatusValue(TaskState.InProgress);
            }
        }

        /// <summary>
        /// Gets the date and time when this object was created.
        /// </summary>
        public DateTime GetCreatedTime()
        {
            return mCreatedTime;
        }

        /// <summary>
        /// Gets the start date.
        /// </summary>
        public DateTime? GetStartDate()
        {
            return mStartDate;
        }

        /// <summary>
        /// Sets the start date.
        /// </summary>
        public void SetStartDate(DateTime? value)
        {
            mStartDate = value;
        }

        /// <summary>
        /// Gets the due date.
        /// </summary>
        public DateTime? GetDueDate()
        {
            return mDueDate;
        }

        /// <summary>
        /// Sets the due date.
        /// </summary>
        public void SetDueDate(DateTime? value)
        {
            mDueDate = value;
        }

        /// <summary>
        /// Gets the reminder date.
        /// </summary>
        public DateTime? GetReminderDate()
        {
            return mReminderDate;
        }

        /// <summary>
        /// Sets the reminder date.
        /// </summary>
        public void SetReminderDate(DateTime? value)
        {
            mReminderDate = value;
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string GetTitle()
        {
            return mTitle;
        }

        /// <summary>
        /// Sets the title.
        /// </summary>
        public void SetTitle(string value)
        {
            mTitle = value;
        }

        /// <summary>
        /// Gets the note.
        /// </summary>
        public string GetNote()
        {
            return mNote;
        }

        /// <summary>
        /// Sets the note.
        /// </summary>
        public void SetNote(string value)
        {
            mNote = value;
        }

        /// <summary>
        /// Gets the owner.
        /// </summary>
        internal StorageType GetOwner()
        {
            return mOwner;
        }

        /// <summary>
        /// Sets the owner.
        /// </summary>
        internal void SetOwner(StorageType value)
        {
            mOwner = value;
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        internal TaskState GetStatusValue()
        {
            return mState;
        }

        /// <summary>
        /// Sets the state and adjusts the dependent values.
        /// </summary>
        internal void SetStatusValue(TaskState value)
        {
            // The state is stored first so that the nested SetProgress calls see the new state.
            mState = value;

            //Handle automatically
            if (mState == TaskState.Completed)
            {
                this.SetProgress(100);
                this.SetReminderDate(DateTime.Now);
            }
            else
            {
                this.SetReminderDate(null);
            }

            //Handle automatically
            if ((int)mState == 0)
            {
                this.SetProgress(0);
            }

            //Handle automatically
            if (mState == TaskState.InProgress && this.GetProgress() == 100)
            {
                this.SetProgress(75);
            }

            // Tasks on hold or deferred lose their due date.
            if (mState == TaskState.Waiting
            || mState == TaskState.Deferred)
            {
                this.SetDueDate(null);
            }
        }

        /// <summary>
        /// Gets the attached mail summary.
        /// </summary>
        internal MailSummary GetMeta()
        {
            return mMeta;
        }

        /// <summary>
        /// Sets the attached mail summary.
        /// </summary>
        internal void SetMeta(MailSummary value)
        {
            mMeta = value;
        }

        /// <summary>
        /// Pass through to total time.
        /// </summary>
        internal TimeSpan GetElapsed()
        {
            return DateTime.Now - this.GetCreatedTime();
        }

        /// <summary>
        /// Gets whether the current date is past cut-off date.
        /// </summary>
        public bool IsOverdue()
        {
            // Completed tasks and tasks without a due date are never overdue.
            if (this.GetStatusValue() == TaskState.Completed
            || !this.GetDueDate().HasValue) return false;

            // The cut-off is the start of the day after the due date, so a task due on the 5th at
            // 09:00 becomes overdue at 00:00 on the 6th.
            DateTime cutOffDate = this.GetDueDate().Value;
            cutOffDate = cutOffDate.Date;
            cutOffDate = cutOffDate.AddDays(1d);

            if (DateTime.Now >= cutOffDate) return true;

            return false;
        }

        /// <summary>
        /// Gets whether this item is completed.
        /// </summary>
        public bool IsCompleted()
        {
            return this.GetStatusValue() == TaskState.Completed;
        }

        /// <summary>
        /// Sets the completed attribute to true or false.
        /// </summary>
        /// <param name="isComplete">Requested status.</param>        
        public void SetCompleted(bool isComplete)
        {
            if (isComplete)
            {
                this.SetStatusValue(TaskState.Completed);
                return;
            }
            // Unchecking completion moves the task to NotStarted, which also clears the
            // reminder date.
            this.SetStatusValue(TaskState.NotStarted);
        }

        /// <summary>
        /// Returns 0 when completed, else returns 1
        /// </summary>
        public int GetCompletedFlag()
        {
            if (!this.IsCompleted())
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Gets the cut-off category that this object falls in to.
        /// </summary>
        internal PreferenceTimeLocation GetDueBucket()
        {
            DateTime today = DateTime.Today;
            DateTime weekBegin;

            // Checks run in order: completed, no due date, today, tomorrow, this week, next week,
            // later.
            if (this.IsCompleted()) return PreferenceTimeLocation.Completed;
            if (!this.GetDueDate().HasValue) return PreferenceTimeLocation.NoCutOff;
            if (this.GetDueDate().Value.Date.Equals(today)) return PreferenceTimeLocation.Today;
            if (this.GetDueDate().Value.Date.Equals(today.AddDays(1d))) return PreferenceTimeLocation.Tomorrow;

            weekBegin = DevExpress.Data.Filtering.Helpers.EvalHelpers.GetWeekStart(today);

            // A week spans seven days from the week start returned by the DevExpress helper; the
            // next week is the seven days after it.
            if ((this.GetDueDate().Value.Date >= weekBegin)
            && (this.GetDueDate().Value.Date < weekBegin.AddDays(7d)))
                return PreferenceTimeLocation.ThisWeek;

            if ((this.GetDueDate().Value.Date >= weekBegin.AddDays(7d))
            && (this.GetDueDate().Value.Date < weekBegin.AddDays(14d)))
                return PreferenceTimeLocation.NextWeek;

            return PreferenceTimeLocation.Later;
        }

        /// <summary>
        /// Copies info from passed instance to this one.
        /// </summary>
        /// <param name="other"></param>
        public void CopyFrom(TaskItem other)
        {
            // Fields are copied directly so that the state and progress rules in the setters do
            // not run; the meta summary is shared, not copied.
            mTitle = other.GetTitle();
            mRevision = other.GetRevision();
            mProgress = other.GetProgress();
            mCreatedTime = other.GetCreatedTime();
            mStartDate = other.GetStartDate();
            mDueDate = other.GetDueDate();
            mReminderDate = other.GetReminderDate();
            mNote = other.GetNote();
            mOwner = other.GetOwner();
            mState = other.GetStatusValue();
            mMeta = other.GetMeta();
        }

        /// <summary>
        /// Virtual copy constructor.
        /// </summary>
        /// <returns></returns>
        public TaskItem Clone()
        {
            // The title and owner given here are overwritten again by CopyFrom.
            TaskItem taskItem = new TaskItem(this.GetTitle(), this.GetOwner());
            taskItem.CopyFrom(this);
            return taskItem;
        }



        // *********************************************
        // *** IDXDataErrorInfo implementation methods *
        // *********************************************
        public void GetError(ErrorInfo info)
        {
        }

        /// <summary>
        /// Returns a DXErrorInfo object for the given property (if an error exists).
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (propertyName == PreferenceConstants.DUE_AT)
            {
                // A due date earlier than the start date is critical; a missing due date on an
                // in-progress task is only a warning. When both apply, the later warning replaces
                // the first.
                if (this.GetDueDate().HasValue && this.GetStartDate().HasValue
                    && (this.GetDueDate().Value < this.GetStartDate().Value))
                {
                    SetErrorInfo(info, Strings.UMD_MSG_DUE_AFTER_NEXT, ErrorType.Critical);
                }
                if (!this.GetDueDate().HasValue && this.GetStatusValue() == TaskState.InProgress)
                {
                    SetErrorInfo(info, Strings.PreferenceEditor_MSG_NEED_DUE, ErrorType.Warning);
                }
            }
        }

        //Sets the error information for the specified ErrorInfo object
        private void SetErrorInfo(ErrorInfo info, string text, ErrorType type)
        {
            info.ErrorText = text;
            info.ErrorType = type;
        }
    }
}
