using System;
using MyDayLife.Models;

if (args.Length < 3)
{
    Console.WriteLine("expects: EMAIL TYPE DATE, e.g. ann@example.com food 2026-01-05");
    return 1;
}
IUserRepo repo = new UserRepo();
var user = new User { email = args[0] };
repo.addUser(user); // null when the user exists already: the expense still goes to that email
repo.addExpense(user, new Expense { type = args[1], date = DateTime.Parse(args[2]) });
foreach (var e in repo.allExpense(user))
    Console.WriteLine($"{e.EID} {e.type} {e.date:yyyy-MM-dd}");
return 0;
