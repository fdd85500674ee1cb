// Stands in for the in-app billing plugin (the store GameStatistics buys from): every purchase comes back
// unpaid and nothing is owned; only a test's own MarkPaidForTest lets one purchase be paid.
using System.Collections.Generic;
using UnityEngine;

public static class Store
{
	private static readonly HashSet<string> paidForTest = new HashSet<string>();

	public static void Start()
	{
		// nothing to connect to
	}

	public static string[] OwnedProducts()
	{
		return new string[0];
	}

	// Answers whether the product was paid for.
	public static bool Purchase(string productId)
	{
		bool paid = paidForTest.Remove(productId);
		Debug.Log("Store: " + productId + (paid ? " paid" : " not paid"));
		return paid;
	}

	// Test hook: the next purchase of productId comes back paid.
	public static void MarkPaidForTest(string productId)
	{
		paidForTest.Add(productId);
	}
}
