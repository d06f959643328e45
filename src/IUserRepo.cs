/*
 * Declares the storage operations for users and their expenses; expense calls take the owning
 * User, and getExpense filters by a date range and a type string.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace MyDayLife.Models
{
    public interface IUserRepo
    {
        User addUser(User u);
        List<User> allUsers();

        Expense addExpense(User u, Expense exp);
        Expense updateExpense(User u, Expense exp);
        int deleteExpense(User u, Expense exp);
        List<Expense> allExpense(User user);
        Boolean addImage(int id,string email,String name);
        List<Expense> getExpense(User user,DateTime sDate,DateTime eDate,string type);
    }
}
