/*
 * Declares a collection of mail headers with Begin, Commit and Rollback for grouped changes, a
 * DataView over its rows, and an event for data updates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Zaltenor.Toys;

namespace Zaltenor.Mail
{
    public interface IMailTable : ICollection<MailHeader>
    {
        event EventHandler DataUpdated;

        void Begin();
        void Commit();
        void Rollback();

        DataView Data { get; }

        void Add(MailHeader[] array);
        MailHeader GetInfoById(int id);
        MailHeader[] SelectIf(MailHeader info_mask);
        void RemoveRange(IEnumerable<MailHeader> headers);
    }
}
