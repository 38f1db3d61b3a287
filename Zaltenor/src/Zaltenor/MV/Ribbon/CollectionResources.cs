/*
 * Three shared static lists of numeric string codes, grouped as house, shopping and office tasks;
 * the class holds no instance state.
 */
using System.Collections.Generic;

namespace Zaltenor.MV.Ribbon
{
    public class CollectionResources
    {
        public CollectionResources()
        {
        }

        /// <summary>
        /// 30 codes in ascending order, from 436 to 579. The fields are not readonly and the lists
        /// are mutable, so a change made through any caller is seen by all the others.
        /// </summary>
        public static List<string> HouseTasks = new List<string>() {
            "436",
            "437",
            "438",
            "439",
            "441",
            "442",
            "528",
            "529",
            "530",
            "531",
            "532",
            "533",
            "534",
            "548",
            "553",
            "555",
            "556",
            "557",
            "558",
            "561",
            "562",
            "563",
            "564",
            "565",
            "567",
            "569",
            "570",
            "571",
            "577",
            "579"
            };

        /// <summary>
        /// 20 codes in ascending order, from 593 to 624; no code appears in more than one list.
        /// </summary>
        public static List<string> ShoppingTasks = new List<string>() {
            "593",
            "594",
            "595",
            "596",
            "597",
            "600",
            "601",
            "602",
            "603",
            "604",
            "605",
            "613",
            "617",
            "618",
            "619",
            "620",
            "621",
            "622",
            "623",
            "624"
            };

        /// <summary>
        /// 23 codes in ascending order, from 635 to 750.
        /// </summary>
        public static List<string> OfficeTasks = new List<string>() {
            "635",
            "640",
            "642",
            "645",
            "650",
            "651",
            "653",
            "655",
            "658",
            "666",
            "692",
            "693",
            "696",
            "707",
            "720",
            "721",
            "722",
            "725",
            "726",
            "739",
            "740",
            "749",
            "750"
            };
    }
}
