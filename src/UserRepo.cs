/*
 * Implements user and expense storage on the Entity Framework context, opening a fresh MDLEntities
 * in each call so no tracked state carries over between calls. Each method that takes a User or an
 * email first finds the stored user with that email, and the expense methods then use that first
 * match's Id, ignoring any Id on the incoming User. When no user or expense matches, a method
 * returns its starting value: null, zero or false. Most methods turn proxy creation off, so they
 * return plain objects that do no lazy loading once the context is disposed.
 */
namespace MyDayLife.Models
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Linq;
    using System.Web;

    public class UserRepo : IUserRepo
    {
        /// <summary>
        /// Inserts u only when no stored user has the same email, returning u after the save, or
        /// null when the email is already present.
        /// </summary>
        public User addUser(User u)
        {
            User result = null;
            using (var context=new MDLEntities())
            {
                var temp= (from x in context.Users select x).Where(x => x.email.Equals(u.email)).ToArray<User>();
                
                if(temp.Length<=0)
                {
                    context.Users.Add(u);
                    context.SaveChanges();
                    result = u;
                }
            }
            return result;
        }

        public List<User> allUsers()
        {
            List<User> result = null;
            using (var context = new MDLEntities())
            {
                // With proxies off and no expenses loaded, each returned User keeps the empty
                // Expenses set from its constructor.
                context.Configuration.ProxyCreationEnabled = false;
                result = (from x in context.Users select x).ToList<User>();
            }
            return result;
        }

        public Expense addExpense(User u, Expense exp)
        {
            Expense result = null;
            using (var context=new MDLEntities())
            {
                context.Configuration.ProxyCreationEnabled = false;
                var temp = (from x in context.Users select x).Where(x => x.email.Equals(u.email)).ToArray<User>();
                if (temp.Length > 0)
                {
                    // Overwrites any uid the caller set, so the new expense is always tied to the
                    // user found by email.
                    exp.uid = temp[0].Id;
                    context.Expenses.Add(exp);
                    context.SaveChanges();
                    result = exp;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 1 when an expense with exp.EID owned by the caller's user was removed, otherwise
        /// 0; because the filter checks both uid and EID, an EID belonging to another user matches
        /// nothing.
        /// </summary>
        public int deleteExpense(User u, Expense exp)
        {
            int result = 0;
            using (var context=new MDLEntities())
            {
                context.Configuration.ProxyCreationEnabled = false;
                var temp = (from x in context.Users select x).Where(x => x.email.Equals(u.email)).ToArray<User>();
                if(temp.Length>0)
                {
                    exp.uid = temp[0].Id;
                    var exps = (from x in context.Expenses select x).Where(x => x.uid == exp.uid && exp.EID == x.EID).ToArray<Expense>();
                    if(exps.Length>0)
                    {
                        context.Expenses.Remove(exps[0]);
                        result = 1;
                    }
                    context.SaveChanges();
                }
                
            }

            return result;
        }

        /// <summary>
        /// Replaces rather than edits: a stored expense with the same EID and owner is removed and
        /// exp is added in one SaveChanges, and with no match exp is simply inserted, so this also
        /// adds.
        /// </summary>
        public Expense updateExpense(User u, Expense exp)
        {
            Expense result = null;
            using (var context = new MDLEntities())
            {
                context.Configuration.ProxyCreationEnabled = false;
                var temp = (from x in context.Users select x).Where(x => x.email.Equals(u.email)).ToArray<User>();
                if (temp.Length > 0)
                {
                    exp.uid = temp[0].Id;
                    var exps = (from x in context.Expenses select x).Where(x => x.uid == exp.uid && exp.EID == x.EID).ToArray<Expense>();
                    if (exps.Length > 0)
                    {
                        context.Expenses.Remove(exps[0]);
                    }
                    context.Expenses.Add(exp);
                    context.SaveChanges();
                    result = exp;
                }

            }
            return result;
        }

        /// <summary>
        /// Returns null, not an empty list, when the email matches no user; a known user with no
        /// expenses gives an empty list.
        /// </summary>
        public List<Expense> allExpense(User user)
        {
            List<Expense> result = null;
            using (var context = new MDLEntities())
            {
                context.Configuration.ProxyCreationEnabled = false;
                var usr = (from x in context.Users select x).Where(x => x.email.Equals(user.email)).ToArray<User>();
                if (usr.Length > 0)
                {
                    int id = usr[0].Id;
                    result = (from x in context.Expenses select x).Where(x => x.uid == id).ToList<Expense>();
                }
                    

            }
            return result;
        }

        public List<Expense> getExpense(User user, DateTime sDate, DateTime eDate , string type)
        {
            List<Expense> result = null;
            using (var context = new MDLEntities())
            {
                context.Configuration.ProxyCreationEnabled = false;
                var usr = (from x in context.Users select x).Where(x => x.email.Equals(user.email)).ToArray<User>();
                if (usr.Length > 0)
                {
                    int id = usr[0].Id;
                    // Both date bounds are inclusive and type must match exactly; if stored dates
                    // carry a time, an eDate at midnight leaves out expenses later that same day.
                    result = (from x in context.Expenses select x).Where(x => x.uid == id && x.type == type && x.date>=sDate && x.date<=eDate).ToList<Expense>();
                }


            }
            return result;
        }

        /// <summary>
        /// Find searches by the entity key alone, so an expense of any user makes this true.
        /// </summary>
        public bool isExist(int id)
        {
            bool result = false;
            using (var context=new MDLEntities())
            {
                context.Configuration.ProxyCreationEnabled = false;
                Expense e = context.Expenses.Find(id);
                if(e!=null)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Stores name as the photo of the expense with EID id owned by the user with this email,
        /// returning false when either is not found.
        /// </summary>
        public bool addImage(int id,string email,String name)
        {
            bool result = false;
            using (var context = new MDLEntities())
            {
                context.Configuration.ProxyCreationEnabled = false;
                var usr = (from x in context.Users select x).Where(x => x.email.Equals(email)).ToArray<User>();
                Expense e = null;
                if (usr.Length > 0)
                {
                    int uid = usr[0].Id;
                    e = (from x in context.Expenses select x).Where(x => x.EID == id && x.uid == uid).FirstOrDefault();
                }
                if (e != null)
                {
                    e.photo = name;
                    // Setting the state to Modified makes SaveChanges write every column of the
                    // expense, not just photo.
                    context.Entry(e).State = EntityState.Modified;
                    context.SaveChanges();
                    result = true;
                }
            }
            return result;
        }
    }
}
