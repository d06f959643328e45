/*
 * Checks UserRepo against a real SQLite file that is rebuilt from the MDLModel.sql script, with
 * ann added, before every Fact. Spent adds January 2026 expenses for ann, and the Facts assert
 * that adding, reading, filtering, updating, deleting and photo storage stay with the expense's
 * own user.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using MyDayLife.Models;
using Xunit;

public class UserRepoTests
{
    readonly UserRepo repo = new UserRepo();
    readonly User ann = new User { email = "ann@example.com" }, bob = new User { email = "bob@example.com" };

    // Each test starts on a fresh MDL.db, where the library's connection string opens it, that holds ann.
    public UserRepoTests()
    {
        // File.Delete does not throw when the file is missing, so the first run needs no existing
        // database.
        File.Delete("MDL.db");
        using (var db = new SQLiteConnection("data source=MDL.db"))
        {
            db.Open();
            // The schema script must sit beside the test assembly and runs as a single command.
            new SQLiteCommand(File.ReadAllText(AppContext.BaseDirectory + "MDLModel.sql"), db).ExecuteNonQuery();
        }
        repo.addUser(ann);
    }

    /// <summary>
    /// Adds an expense of the given type for ann on that January 2026 day and returns what
    /// addExpense returns.
    /// </summary>
    Expense Spent(string type, int day) => repo.addExpense(ann, new Expense { type = type, date = new DateTime(2026, 1, day) });

    [Fact]
    public void AddUserRefusesAKnownEmail()
    {
        Assert.Same(bob, repo.addUser(bob));
        // A second user with ann's email gets null, so allUsers lists each email once, in the
        // order added.
        Assert.Null(repo.addUser(new User { email = ann.email }));
        Assert.Equal(new[] { ann.email, bob.email }, repo.allUsers().Select(u => u.email));
    }

    [Fact]
    public void AddExpenseAndAllExpenseKeepToTheUser()
    {
        repo.addUser(bob);
        var food = Spent("food", 5);
        // Bob's expense must not show up in ann's list; its date stays at DateTime's default.
        repo.addExpense(bob, new Expense { type = "rent" });
        Assert.Equal(new[] { food.EID }, repo.allExpense(ann).Select(e => e.EID));
        var nobody = new User { email = "nobody@example.com" };
        // An unregistered user gets null from both calls, not an empty list.
        Assert.Null(repo.addExpense(nobody, new Expense()));
        Assert.Null(repo.allExpense(nobody));
    }

    [Fact]
    public void GetExpenseTakesTheTypeWithinBothEnds()
    {
        foreach (var day in new[] { 4, 5, 10, 11 })
            Spent("food", day);
        Spent("rent", 7);
        var found = repo.getExpense(ann, new DateTime(2026, 1, 5), new DateTime(2026, 1, 10), "food");
        // Both ends count: days 5 and 10 match, 4 and 11 fall outside, and the day 7 expense is
        // dropped by its type.
        Assert.Equal(new[] { 5, 10 }, found.Select(e => e.date.Day).OrderBy(d => d));
    }

    [Fact]
    public void UpdateExpenseReplacesTheUsersExpense()
    {
        var old = Spent("food", 5);
        // The update is matched by EID and must leave this as ann's only stored expense.
        var updated = repo.updateExpense(ann, new Expense { EID = old.EID, type = "rent", date = new DateTime(2026, 2, 1) });
        Assert.Equal(("rent", new DateTime(2026, 2, 1)), (updated.type, updated.date));
        var stored = repo.allExpense(ann).Single();
        Assert.Equal((updated.EID, "rent", updated.date), (stored.EID, stored.type, stored.date));
    }

    [Fact]
    public void DeleteExpenseRemovesIt()
    {
        repo.addUser(bob);
        var food = Spent("food", 5);
        // Bob cannot delete ann's expense, so 0 rows; once it is gone, a repeat delete also
        // returns 0.
        Assert.Equal(0, repo.deleteExpense(bob, food));
        Assert.Equal(1, repo.deleteExpense(ann, food));
        Assert.Empty(repo.allExpense(ann));
        Assert.Equal(0, repo.deleteExpense(ann, food));
    }

    [Fact]
    public void AddImageStoresThePhotoOnlyForItsUser()
    {
        repo.addUser(bob);
        var food = Spent("food", 5);
        Assert.False(repo.addImage(food.EID, bob.email, "b.png"));
        Assert.True(repo.addImage(food.EID, ann.email, "a.png"));
        Assert.Equal("a.png", repo.allExpense(ann).Single().photo);
    }

    [Fact]
    public void IsExistUntilDeleted()
    {
        var food = Spent("food", 5);
        Assert.True(repo.isExist(food.EID));
        repo.deleteExpense(ann, food);
        Assert.False(repo.isExist(food.EID));
    }
}
