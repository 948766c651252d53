// Stand-in for the Revit API (Autodesk.Revit.DB): transactions that track their status.
using System;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed,
    }

    /// <summary>
    /// Tracks Started / Committed / RolledBack like Revit (Start twice, or Commit / RollBack when not
    /// started, throws). Edits are not blocked outside a transaction and RollBack does not undo them.
    /// A committed or rolled-back transaction can be started again.
    /// </summary>
    public class Transaction : IDisposable
    {
        private string name;
        private TransactionStatus status = TransactionStatus.Uninitialized;

        public Transaction(Document document)
        {
        }

        public Transaction(Document document, string name)
        {
            this.name = name;
        }

        public TransactionStatus Start()
        {
            if (status == TransactionStatus.Started)
                throw new InvalidOperationException("The transaction '" + name + "' has already been started.");
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Start(string transactionName)
        {
            name = transactionName;
            return Start();
        }

        public TransactionStatus Commit()
        {
            if (status != TransactionStatus.Started)
                throw new InvalidOperationException("The transaction '" + name + "' has not been started.");
            status = TransactionStatus.Committed;
            return status;
        }

        public TransactionStatus RollBack()
        {
            if (status != TransactionStatus.Started)
                throw new InvalidOperationException("The transaction '" + name + "' has not been started.");
            status = TransactionStatus.RolledBack;
            return status;
        }

        public TransactionStatus GetStatus() => status;

        /// <summary>A transaction still started when disposed is rolled back.</summary>
        public void Dispose()
        {
            if (status == TransactionStatus.Started)
                status = TransactionStatus.RolledBack;
        }
    }
}
