// Stands in for the PlayStation Mobile SDK's store dialog. It answers as the store does for a
// player who has not paid; only a test's own call may set Paid or ProductInfoFails.
using System;
using System.Collections.Generic;

namespace Sce.PlayStation.Core.Services
{
	public enum CommonDialogState
	{
		None,
		Running,
		Finished
	}

	public enum CommonDialogResult
	{
		Ok,
		Error
	}

	public class InAppPurchaseProduct
	{
		public string Label { get; internal set; }

		public string Price { get; internal set; }

		public bool IsTicketValid { get; internal set; }
	}

	public class InAppPurchaseDialog
	{
		internal static bool Paid;
		internal static bool ProductInfoFails;
		private const string PRICE = "$1.99";

		private CommonDialogState state;

		public InAppPurchaseDialog ()
		{
			ProductList = new List<InAppPurchaseProduct> ();
		}

		/// <summary>
		/// A request runs until the game next looks at State; the store has answered by then.
		/// </summary>
		public CommonDialogState State {
			get {
				if (state == CommonDialogState.Running)
					state = CommonDialogState.Finished;
				return state;
			}
		}

		public CommonDialogResult Result { get; private set; }

		public List<InAppPurchaseProduct> ProductList { get; private set; }

		public bool IsTicketInfoComplete { get; private set; }

		public void GetProductInfo (string[] labels)
		{
			Open ("product info " + string.Join (" ", labels));
			Result = ProductInfoFails ? CommonDialogResult.Error : CommonDialogResult.Ok;
			if (Result == CommonDialogResult.Ok) {
				ProductList = new List<InAppPurchaseProduct> ();
				foreach (string label in labels)
					ProductList.Add (new InAppPurchaseProduct { Label = label, Price = PRICE });
			}
		}

		public void GetTicketInfo ()
		{
			Open ("ticket info");
			foreach (InAppPurchaseProduct product in ProductList)
				product.IsTicketValid = Paid;
			IsTicketInfoComplete = true;
			Result = CommonDialogResult.Ok;
		}

		public void Purchase (string label)
		{
			Open ("purchase " + label);
			Result = Paid ? CommonDialogResult.Ok : CommonDialogResult.Error;
			foreach (InAppPurchaseProduct product in ProductList) {
				if (product.Label == label && Paid)
					product.IsTicketValid = true;
			}
		}

		private void Open (string request)
		{
			if (state == CommonDialogState.Running)
				throw new InvalidOperationException ("The store dialog is already running.");
			state = CommonDialogState.Running;
			Console.WriteLine ("store " + request);
		}
	}
}
