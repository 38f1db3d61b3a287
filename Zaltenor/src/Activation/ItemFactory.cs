/*
 * Generates task plans with randomized dates, states and progress, and picks a cached random set
 * of mail summaries to attach to some of them. One shared Random drives every choice.
 */
using System;
using System.Collections.Generic;

namespace Activation
{
	internal class ItemFactory
	{
		private static List<MailSummary> selectedRecords;

		/// <summary>
		/// Chosen once and cached. Records are drawn only when there are more than planCount of
		/// them. Random picks repeat until planCount distinct records that have a thumbnail are
		/// collected. Otherwise the cached list stays empty.
		/// </summary>
		internal static List<MailSummary> GetSelectedRecords()
		{
			if (selectedRecords == null)
			{
				selectedRecords = new List<MailSummary>();
				List<MailSummary> records = DataCache.ReadRecords();
				if (records.Count > planCount)
				{
					while (selectedRecords.Count < planCount)
					{
						MailSummary record = PickRecord(random.Next(records.Count - 1), selectedRecords, records);
						if (record != null)
						{
							selectedRecords.Add(record);
						}
					}
				}
			}
			return selectedRecords;
		}

		/// <summary>
		/// Null means rejected, either because the candidate has no thumbnail or because the same
		/// instance is already selected.
		/// </summary>
		private static MailSummary PickRecord(int index, List<MailSummary> selected, List<MailSummary> source)
		{
			MailSummary candidate = source[index];
			if (!candidate.HasThumbnail())
			{
				return null;
			}
			foreach (MailSummary record in selected)
			{
				if ((object)record == (object)candidate)
				{
					return null;
				}
			}
			return candidate;
		}

		public static TaskItem CreatePlan(string title, StorageType owner)
		{
			// The creation time is 0 to 95 whole hours before now.
			TaskItem plan = new TaskItem(title, owner, DateTime.Now.AddHours(-random.Next(96)));
			int chance = random.Next(10);
			// Plans older than 80 hours become Completed. Plans between 12 and 80 hours old become
			// InProgress with progress 0 to 80 in steps of 10. Both get a start date within 12
			// hours after creation, truncated to the day.
			if (plan.GetElapsed().TotalHours > 12.0)
			{
				if (plan.GetElapsed().TotalHours > 80.0)
				{
					plan.SetStatusValue(TaskState.Completed);
				}
				else
				{
					plan.SetStatusValue(TaskState.InProgress);
					plan.SetProgress(random.Next(9) * 10);
				}
				plan.SetStartDate(new DateTime?(plan.GetCreatedTime().AddMinutes(random.Next(720)).Date));
			}
			// chance runs from 0 to 9. Every value except 5 sets a due date of creation plus (114
			// - 9·chance) hours, truncated to the day: chance 2 gives 96 hours.
			if (chance != 5)
			{
				plan.SetDueDate(new DateTime?(plan.GetCreatedTime().AddHours(90 - chance * 9 + 24).Date));
			}
			if (chance > 8)
			{
				plan.SetRevision(2);
			}
			if (chance < 3)
			{
				plan.SetRevision(0);
			}
			if (chance == 6 && plan.GetStatusValue() == TaskState.InProgress)
			{
				plan.SetStatusValue(TaskState.Deferred);
			}
			if (chance == 4 && plan.GetStatusValue() == TaskState.InProgress && plan.GetProgress() < 40)
			{
				plan.SetStatusValue(TaskState.Waiting);
			}
			// Only recipient-owned plans get a random selected record, and not when chance is 7.
			if (plan.GetOwner() == StorageType.EmailRecipient && chance != 7 && GetSelectedRecords().Count > 0)
			{
				plan.SetMeta(GetSelectedRecords()[random.Next(GetSelectedRecords().Count)]);
			}
			// GetStartDate().Value is present here, because the only path that sets Completed also
			// sets the start date. The reminder falls 24 to 71 hours after it.
			if (plan.GetStatusValue() == TaskState.Completed)
			{
				plan.SetReminderDate(new DateTime?(plan.GetStartDate().Value.AddHours(random.Next(48) + 24)));
			}
			return plan;
		}

		public static int planCount = 10;

		private static Random random = new Random();
	}
}
