/*
 * Entity for an account holder, found by email in the repository; the constructor starts Expenses
 * as an empty set so it is never null.
 */
namespace MyDayLife.Models
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    [KnownType(typeof(Expense))]
    public class User
    {
        public User()
        {
            this.Expenses = new HashSet<Expense>();
        }
    
        public int Id { get; set; }
        public string email { get; set; }
    
        public virtual ICollection<Expense> Expenses { get; set; }
    }
}
