/*
 * Expense record holding EID, uid, type text, date and a photo string.
 */
namespace MyDayLife.Models
{
    public class Expense
    {
        public int EID { get; set; }
        public int uid { get; set; }
        public string type { get; set; }
        public System.DateTime date { get; set; }
        public string photo { get; set; }
    }
}
