/*
 * Prints one SQL script twice, loading it by the name a selector picks from BudgetQueries, once
 * with the blocking call and once awaited.
 */
using System;
using System.Threading.Tasks;
using EFQueryScript.Shared;

namespace Example
{
    public class BudgetQueries
    {
        public string GetBudget { get; } = "GetBudget.sql";
    }

    public static class Program
    {
        public static async Task Main()
        {
            Func<BudgetQueries, string> selector = queries => queries.GetBudget;
            Console.WriteLine(selector.LoadScript());
            Console.WriteLine(await selector.LoadScriptAsync());
        }
    }
}
