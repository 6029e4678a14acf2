/*
 * Validates a sort code and account number entered in a form against weighted digit-check rules
 * and bank data from three tab-separated configuration files, then writes the branch details into
 * the Imdb. Running ValidateAccountCommand calls ValidateAccountAsync, which loads the files and
 * hands them to Verify. Verify normalises the input, looks up the weight rules for the sort code,
 * runs PerformValidationCheck and then fetches the branch row. Modulus10 and Modulus11 may
 * overwrite the weights of the SortCodeRule they are given and may raise a shared suspendChecks
 * flag, which PerformValidationCheck reads when it combines two checks. Failures come back as
 * BankCheckerValidationException messages shown to the user, and editing either input after a
 * successful check clears details that no longer match the last lookup.
 */
using FieldForce.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace FieldForce.Controls
{
  [Expose(typeof(Control))]
  public class BankChecker : Control
  {
    /// <summary>
    /// Carries a message meant for the user; ValidateAccountAsync shows its text as is, while any
    /// other exception gets a generic alert and is logged.
    /// </summary>
    public class BankCheckerValidationException : Exception
    {
      public BankCheckerValidationException(string message)
        : base(message)
      {
      }
    }

    private string _sortCode;
    private string _accountNumber;
    private bool _isValid;
    /// <summary>
    /// Digits-only copy of the sort code; this, not _sortCode, is bound to the Imdb and passed to
    /// the checks.
    /// </summary>
    private string _formattedSortCode;

    public BankChecker(Core.Manager manager)
      : base(manager)
    {
      // The command only wraps ValidateAccountAsync; all outcome handling, including errors,
      // happens inside that method.
      ValidateAccountCommand = new Core.DebounceRelayCommand(ValidateAccountAsync);
    }

    protected override void Initialise()
    {
      // DataSource must be set before the bindings below, since every Imdb key this control reads
      // or writes is built from it.
      DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
      ConfigurationPackage = Definition.AttributeValue("ConfigurationPackage");

      CreateBinding(() => FormattedSortCode, $"{DataSource}.SortCode");
      CreateBinding(() => AccountNumber, $"{DataSource}.AccountNumber");
      // IsValid is bound so the check result is visible in the data under the same DataSource.
      CreateBinding(() => IsValid, $"{DataSource}.IsValid", new Converters.BoolConverter());
    }

    public string DataSource { get; set; }
    public string ConfigurationPackage { get; set; }

    public string SortCode
    {
      get
      {
        return _sortCode;
      }
      set
      {
        // The follow-up runs only when SetProperty returns true. It strips every non-digit, so
        // "12-34-56" becomes "123456"; FormattedSortCode's setter then writes that back into
        // SortCode, which strips it again to the same string. Earlier results are cleared only
        // while IsValid is set.
        if (SetProperty(ref _sortCode, value))
        {
          // Format sort code
          FormattedSortCode = value == null ? null : Regex.Replace(value, @"[^\d]", string.Empty);

          // Reset results
          if (IsValid)
            ClearDetails();
        }
      }
    }

    public string FormattedSortCode
    {
      get
      {
        return _formattedSortCode;
      }
      set
      {
        if (SetProperty(ref _formattedSortCode, value))
        {
          // Copies the value into SortCode so both properties hold the same digits and the
          // SortCode setter's reset of stale results also runs.
          SortCode = FormattedSortCode;
        }
      }
    }

    public string AccountNumber
    {
      get
      {
        return _accountNumber;
      }
      set
      {
        // Unlike SortCode, the reset below runs on every assignment, even when SetProperty reports
        // no change; ClearDetails still decides for itself whether anything is cleared.
        SetProperty(ref _accountNumber, value);

        // Reset results
        if (IsValid)
          ClearDetails();
      }
    }

    /// <summary>
    /// Clears the stored bank details and sets IsValid false only when the sort code or account
    /// number held in the Imdb differs from the pair saved by the last successful check, so
    /// re-entering the same values keeps the result. The comparison reads the Imdb, not the fields
    /// of this control.
    /// </summary>
    private void ClearDetails()
    {
      if (Imdb[$"{DataSource}.SortCodeLookup"] != Imdb[$"{DataSource}.SortCode"] || Imdb[$"{DataSource}.AccountNumberLookup"] != Imdb[$"{DataSource}.AccountNumber"])
      {
        Imdb[$"{DataSource}.AcceptsDirectDebit"] = null;
        Imdb[$"{DataSource}.Address1"] = null;
        Imdb[$"{DataSource}.Address2"] = null;
        Imdb[$"{DataSource}.Address3"] = null;
        Imdb[$"{DataSource}.Address4"] = null;
        Imdb[$"{DataSource}.Bank"] = null;
        Imdb[$"{DataSource}.Branch"] = null;
        Imdb[$"{DataSource}.Phone"] = null;
        Imdb[$"{DataSource}.Postcode"] = null;
        Imdb[$"{DataSource}.Town"] = null;
        Imdb[$"{DataSource}.AddressLine"] = null;
        Imdb[$"{DataSource}.SortCodeLookup"] = null;
        Imdb[$"{DataSource}.AccountNumberLookup"] = null;

        // Only reached when a mismatch was found.
        IsValid = false;
      }
    }

    public bool IsValid
    {
      get
      {
        return _isValid;
      }
      set
      {
        SetProperty(ref _isValid, value);
      }
    }

    public ICommand ValidateAccountCommand { get; }

    /// <summary>
    /// Loads the configuration data, runs Verify and, on success, writes the bank details and the
    /// checked pair into the Imdb; any failure shows an alert and sets IsValid false.
    /// </summary>
    private async Task ValidateAccountAsync()
    {
      try
      {
        // Load banks data
        string packageName = Manager.ResolveConfigurationPackageVersion(ConfigurationPackage, MessageProcessor.ConfigurationPackage);
        // The three files are read again on every check, from the package resolved from the
        // control's ConfigurationPackage attribute.
        byte[] banksTsv = Manager.LoadConfigurationData(packageName, "BankChecker/banks.tsv");
        byte[] changesTsv = Manager.LoadConfigurationData(packageName, "BankChecker/changes.tsv");
        byte[] sortCodesTsv = Manager.LoadConfigurationData(packageName, "BankChecker/sortcodes.tsv");

        // Do checks
        BankDetails bankDetails = Verify(FormattedSortCode, AccountNumber, banksTsv, changesTsv, sortCodesTsv);

        // Update imdb
        Imdb[$"{DataSource}.AcceptsDirectDebit"] = bankDetails.AcceptsDirectDebit.ToString();
        Imdb[$"{DataSource}.Address1"] = bankDetails.Address1;
        Imdb[$"{DataSource}.Address2"] = bankDetails.Address2;
        Imdb[$"{DataSource}.Address3"] = bankDetails.Address3;
        Imdb[$"{DataSource}.Address4"] = bankDetails.Address4;
        Imdb[$"{DataSource}.Bank"] = bankDetails.Bank;
        Imdb[$"{DataSource}.Branch"] = bankDetails.Branch;
        Imdb[$"{DataSource}.Phone"] = bankDetails.Phone;
        Imdb[$"{DataSource}.Postcode"] = bankDetails.Postcode;
        Imdb[$"{DataSource}.Town"] = bankDetails.Town;
        // Joins the non-empty address lines, town and postcode with ", ", so a blank part leaves
        // no empty slot in the line.
        Imdb[$"{DataSource}.AddressLine"] = string.Join(", ", new string[] { bankDetails.Address1, bankDetails.Address2, bankDetails.Address3, bankDetails.Address4, bankDetails.Town, bankDetails.Postcode }.Where(l => !string.IsNullOrEmpty(l)));
        // The values saved here are the bound ones, not the padded or shifted forms Verify may
        // work with; ClearDetails compares against them later.
        Imdb[$"{DataSource}.SortCodeLookup"] = FormattedSortCode;
        Imdb[$"{DataSource}.AccountNumberLookup"] = AccountNumber;

        // Set last, after every detail key has been written.
        IsValid = true;
      }
      catch (BankCheckerValidationException e)
      {
        // Validation messages reach the user unchanged.
        await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, e.Message);
        IsValid = false;
      }
      catch (Exception e)
      {
        // Any other error, such as a missing column in a data file or a non-numeric cell, gets a
        // generic alert and is logged.
        await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "An error occurred when performing the check");
        Manager.Log(e, "Failed to perform bank check");
        IsValid = false;
      }
    }

    /// <summary>
    /// Order matters: the input is normalised first because ValidateSortCodeAccountNumber may pad
    /// the account number or move a digit into the sort code through its ref parameters, and the
    /// rule lookup, the checks and the branch lookup all use those adjusted values.
    /// </summary>
    private BankDetails Verify(string sortCode, string accountNumber, byte[] banksTsv, byte[] changesTsv, byte[] sortCodesTsv)
    {
      // Validate
      if (string.IsNullOrEmpty(sortCode) || string.IsNullOrEmpty(accountNumber))
        throw new BankCheckerValidationException("Account number and sort code fields must be supplied");

      string validity = ValidateSortCodeAccountNumber(ref sortCode, ref accountNumber);

      if (!string.IsNullOrEmpty(validity))
        throw new BankCheckerValidationException(validity);

      // Get the matching sort code rules
      SortCodeRule[] sortCodeRules = FetchSortCodeRules(sortCode, sortCodesTsv);

      // Perform the check
      validity = PerformValidationCheck(sortCode, accountNumber, sortCodeRules, changesTsv);

      if (!string.IsNullOrEmpty(validity))
        throw new BankCheckerValidationException(validity);

      // Reached only when the checks pass; if no branch row matches, an empty BankDetails comes
      // back rather than an error.
      return FetchBankDetails(sortCode, banksTsv);
    }

    /// <summary>
    /// Returns null on pass or a user-facing message on failure. A single rule must pass on its
    /// own; with two rules both checks are evaluated before deciding, because some exception-rule
    /// pairs accept either result. Any other number of rules, including none when the sort code has
    /// no entry, skips the checks and returns null.
    /// </summary>
    private static string PerformValidationCheck(string sortCode, string accountNumber, SortCodeRule[] sortCodeRules, byte[] changesTsv)
    {
      bool suspendChecks = false;

      if (sortCodeRules.Count() == 1)
      {
        SortCodeRule sortCodeRule = sortCodeRules.First();

        switch (sortCodeRule.Algorithm.ToUpper())
        {
          case "MOD10":
            if (!Modulus10(sortCodeRule, sortCode, accountNumber, ref suspendChecks, changesTsv))
              return "Failed modulus 10 checking";
            break;
          case "MOD11":
            // For exception 14, a failed check is retried when the eighth account digit is 0, 1 or
            // 9, using the first seven digits behind a leading zero: "12345679" becomes
            // "01234567".
            if (!Modulus11(sortCodeRule, sortCode, accountNumber, ref suspendChecks, changesTsv) &&
                !(sortCodeRule.ExceptionRule == 14 && (accountNumber.Substring(7, 1) == "0" || accountNumber.Substring(7, 1) == "1" || accountNumber.Substring(7, 1) == "9") && Modulus11(sortCodeRule, sortCode, "0" + accountNumber.Substring(0, 7), ref suspendChecks, changesTsv)))
              return "Failed modulus 11 checking";
            break;
          case "DBLAL":
            if (!DoubleAlternate(sortCodeRule, sortCode, accountNumber, changesTsv))
              return "Failed double alternate checking";
            break;
          default:
            return $"Sort code modulus algorithm {sortCodeRule.Algorithm} is unknown";
        }
      }
      else if (sortCodeRules.Count() == 2)
      {
        // The 2 possible modulus checks are done in series. However some exception rules specify that either one or the other pass is ok!
        //
        // So we work out check 1 and check 2 before we do the pass/fail.. i.e. we run both checks rather than 'fall out' at failure

        SortCodeRule sortCodeRule1 = sortCodeRules.First();
        // Both rules come from FetchSortCodeRules in file order, and the same suspendChecks flag
        // is passed to both checks.
        SortCodeRule sortCodeRule2 = sortCodeRules.Last();

        bool check1;
        switch (sortCodeRule1.Algorithm.ToUpper())
        {
          case "MOD10":
            check1 = Modulus10(sortCodeRule1, sortCode, accountNumber, ref suspendChecks, changesTsv);
            break;
          case "MOD11":
            check1 = Modulus11(sortCodeRule1, sortCode, accountNumber, ref suspendChecks, changesTsv);
            break;
          case "DBLAL":
            check1 = DoubleAlternate(sortCodeRule1, sortCode, accountNumber, changesTsv);
            break;
          default:
            return $"Sort code modulus algorithm {sortCodeRule1.Algorithm} is unknown";
        }

        bool check2;
        switch (sortCodeRule2.Algorithm.ToUpper())
        {
          case "MOD10":
            check2 = Modulus10(sortCodeRule2, sortCode, accountNumber, ref suspendChecks, changesTsv);
            break;
          case "MOD11":
            check2 = Modulus11(sortCodeRule2, sortCode, accountNumber, ref suspendChecks, changesTsv);
            break;
          case "DBLAL":
            check2 = DoubleAlternate(sortCodeRule2, sortCode, accountNumber, changesTsv);
            break;
          default:
            return $"Sort code modulus algorithm {sortCodeRule2.Algorithm} is unknown";
        }

        // Assess the results, either check 1 or check 2 must pass..
        if (sortCodeRule1.ExceptionRule == 6)
        {
          // Passes only when check 1 passes and either check 2 passes or one of the checks set
          // suspendChecks; check1 true, check2 false and suspendChecks true passes, while check1
          // false always fails.
          if ((!suspendChecks || !check1) && (!check1 || !check2))
            return "Failed validation";
        }
        else if (sortCodeRule1.ExceptionRule == 12 && sortCodeRule2.ExceptionRule == 13)
        {
          // For these exception pairs a pass on either check is enough.
          if (!check1 && !check2)
            return "Failed validation";
        }
        else if (sortCodeRule1.ExceptionRule == 10 && sortCodeRule2.ExceptionRule == 11)
        {
          if (!check1 && !check2)
            return "Failed validation";
        }
        else if (sortCodeRule1.ExceptionRule == 2 && sortCodeRule2.ExceptionRule == 9)
        {
          if (!check1 && !check2)
            return "Failed validation";
        }
        else if (sortCodeRule1.ExceptionRule == 14 && sortCodeRule2.ExceptionRule == 14)
        {
          if (!check1 && !check2)
            return "Failed validation";
        }
        else if (!check1 || !check2)
          return "Failed validation";
      }

      // Null tells Verify the checks passed.
      return null;
    }

    /// <summary>
    /// Weighted sum of the six sort code digits (weights U to Z) and eight account digits (A to H),
    /// passing when the total is a multiple of 10. Exception rules act in two stages: before the
    /// sum they may overwrite weights on the SortCodeRule, replace the sort code or set
    /// suspendChecks; after it they may add a constant or decide the result another way. Both
    /// strings must be all digits, six and eight long, or int.Parse or Substring throws.
    /// </summary>
    private static bool Modulus10(SortCodeRule sortCodeRule, string sortCode, string accountNumber, ref bool suspendChecks, byte[] changesTsv)
    {
      int sum;

      switch (sortCodeRule.ExceptionRule)
      {
        case 2:
        case 9:
          // Exceptions 2 and 9 replace all weights with a fixed set that ignores the sort code and
          // the first two account digits, and raise suspendChecks.
          sortCodeRule.U = 0;
          sortCodeRule.V = 0;
          sortCodeRule.W = 0;
          sortCodeRule.X = 0;
          sortCodeRule.Y = 0;
          sortCodeRule.Z = 0;

          sortCodeRule.A = 0;
          sortCodeRule.B = 0;
          sortCodeRule.C = 8;
          sortCodeRule.D = 7;
          sortCodeRule.E = 10;
          sortCodeRule.F = 9;
          sortCodeRule.G = 3;
          sortCodeRule.H = 1;

          suspendChecks = true;
          break;
        case 5:
          // Exception 5 swaps in the replacement sort code from the changes file, when one is
          // listed.
          sortCode = SubstitutionSortCode(sortCode, changesTsv);
          break;
        case 7:
          // Exception 7: when the seventh account digit (g) is 9, the sort code and the first two
          // account digits drop out of the sum.
          if (accountNumber.Substring(6, 1) == "9")
          {
            sortCodeRule.U = 0;
            sortCodeRule.V = 0;
            sortCodeRule.W = 0;
            sortCodeRule.X = 0;
            sortCodeRule.Y = 0;
            sortCodeRule.Z = 0;

            sortCodeRule.A = 0;
            sortCodeRule.B = 0;
          }
          break;
        case 8:
          // Exception 8 checks against a fixed sort code instead of the entered one.
          sortCode = "090126";
          break;
        case 10:
          // Exception 10 applies when a is 0 or 9, b is 9 and g is 9; it zeroes the same weights
          // as exception 7 and raises suspendChecks.
          if (accountNumber.Substring(6, 1) == "9" && accountNumber.Substring(1, 1) == "9")
          {
            if (accountNumber.Substring(0, 1) == "9" || accountNumber.Substring(0, 1) == "0")
            {
              sortCodeRule.U = 0;
              sortCodeRule.V = 0;
              sortCodeRule.W = 0;
              sortCodeRule.X = 0;
              sortCodeRule.Y = 0;
              sortCodeRule.Z = 0;

              sortCodeRule.A = 0;
              sortCodeRule.B = 0;

              suspendChecks = true;
            }
          }
          break;
      }

      sum = 0;
      // Each digit is taken by position; sort code positions u to z pair with weights U to Z.
      sum += sortCodeRule.U * int.Parse(sortCode.Substring(0, 1));
      sum += sortCodeRule.V * int.Parse(sortCode.Substring(1, 1));
      sum += sortCodeRule.W * int.Parse(sortCode.Substring(2, 1));
      sum += sortCodeRule.X * int.Parse(sortCode.Substring(3, 1));
      sum += sortCodeRule.Y * int.Parse(sortCode.Substring(4, 1));
      sum += sortCodeRule.Z * int.Parse(sortCode.Substring(5, 1));

      sum += sortCodeRule.A * int.Parse(accountNumber.Substring(0, 1));
      sum += sortCodeRule.B * int.Parse(accountNumber.Substring(1, 1));
      sum += sortCodeRule.C * int.Parse(accountNumber.Substring(2, 1));
      sum += sortCodeRule.D * int.Parse(accountNumber.Substring(3, 1));
      sum += sortCodeRule.E * int.Parse(accountNumber.Substring(4, 1));
      sum += sortCodeRule.F * int.Parse(accountNumber.Substring(5, 1));
      sum += sortCodeRule.G * int.Parse(accountNumber.Substring(6, 1));
      sum += sortCodeRule.H * int.Parse(accountNumber.Substring(7, 1));

      switch (sortCodeRule.ExceptionRule)
      {
        case 1:
          // Exception 1 adds 27 before the modulus test.
          sum += 27;
          break;
        case 3:
          // Exception 3 passes outright when the third account digit (c) is 6 or 9.
          if ((int.Parse(accountNumber.Substring(2, 1))) == 6 || (int.Parse(accountNumber.Substring(2, 1))) == 9)
            return true;
          break;
        case 4:
          // Exception 4 compares the remainder mod 11 with the last two account digits read as one
          // number: a sum of 27 leaves 5, so an account ending "05" passes.
          return sum % 11 == int.Parse(accountNumber.Substring(6, 2));
        case 5:
          // Exception 5 switches to mod 11: remainder 0 needs g to be 0, remainder 1 always fails,
          // and otherwise g must equal 11 minus the remainder, so remainder 3 needs g = 8.
          int remainder = sum % 11;
          switch (remainder)
          {
            case 0:
              return accountNumber.Substring(6, 1) == "0";
            case 1:
              return false;
            default:
              return (int.Parse(accountNumber.Substring(6, 1))) == 11 - remainder;
          }
        case 6:
          // Exception 6: when a is 4 to 8 and g equals h, the check passes and raises
          // suspendChecks, which PerformValidationCheck reads for exception 6 pairs.
          if (int.Parse(accountNumber.Substring(0, 1)) >= 4 && int.Parse(accountNumber.Substring(0, 1)) <= 8 && accountNumber.Substring(6, 1) == accountNumber.Substring(7, 1))
          {
            suspendChecks = true;
            return true;
          }
          break;
      }

      // Plain rule: a sum of 40 passes, 41 fails.
      return sum % 10 == 0;
    }

    /// <summary>
    /// Reads the changes file and returns the "new" value of the first row whose "old" column
    /// equals the sort code; without a match the sort code comes back unchanged. The file is parsed
    /// afresh on every call.
    /// </summary>
    private static string SubstitutionSortCode(string sortCode, byte[] changesTsv)
    {
      using (MemoryStream memoryStream = new MemoryStream(changesTsv))
      using (StreamReader streamReader = new StreamReader(memoryStream))
      using (Csv.CsvParser csv = new Csv.CsvParser(streamReader, new Csv.CsvConfiguration { Delimiter = "\t" }))
      {
        // The first row is the header; mapping names to positions lets columns be found by name,
        // in any order.
        Dictionary<string, int> indexes = csv.Read().Select((header, i) => new { Header = header, Field = i }).ToDictionary(h => h.Header, h => h.Field);

        string[] data = csv.Read();

        while (data != null)
        {
          if (data[indexes["old"]] == sortCode)
          {
            return data[indexes["new"]];
          }

          data = csv.Read();
        }
      }

      return sortCode;
    }

    /// <summary>
    /// Same structure as Modulus10, but passes when the weighted sum is a multiple of 11, and the
    /// exception rules make different adjustments.
    /// </summary>
    private static bool Modulus11(SortCodeRule sortCodeRule, string sortCode, string accountNumber, ref bool suspendChecks, byte[] changesTsv)
    {
      int sum = 0;

      switch (sortCodeRule.ExceptionRule)
      {
        case 2:
          // Exception 2 applies only when the account number does not start with 0; g = 9 selects
          // a weight set that ignores the sort code and the first two account digits, any other g
          // a full set. Either way suspendChecks is raised.
          if (!accountNumber.StartsWith("0"))
          {
            if (accountNumber.Substring(6, 1) == "9")
            {
              sortCodeRule.U = 0;
              sortCodeRule.V = 0;
              sortCodeRule.W = 0;
              sortCodeRule.X = 0;
              sortCodeRule.Y = 0;
              sortCodeRule.Z = 0;

              sortCodeRule.A = 0;
              sortCodeRule.B = 0;
              sortCodeRule.C = 8;
              sortCodeRule.D = 7;
              sortCodeRule.E = 10;
              sortCodeRule.F = 9;
              sortCodeRule.G = 3;
              sortCodeRule.H = 1;
            }
            else
            {
              sortCodeRule.U = 0;
              sortCodeRule.V = 0;
              sortCodeRule.W = 1;
              sortCodeRule.X = 2;
              sortCodeRule.Y = 5;
              sortCodeRule.Z = 3;

              sortCodeRule.A = 6;
              sortCodeRule.B = 4;
              sortCodeRule.C = 8;
              sortCodeRule.D = 7;
              sortCodeRule.E = 10;
              sortCodeRule.F = 9;
              sortCodeRule.G = 3;
              sortCodeRule.H = 1;
            }

            suspendChecks = true;
          }
          break;
        case 5:
          // Exception 5 uses the replacement sort code from the changes file, as in Modulus10.
          sortCode = SubstitutionSortCode(sortCode, changesTsv);
          break;
        case 7:
          if (accountNumber.Substring(6, 1) == "9")
          {
            sortCodeRule.U = 0;
            sortCodeRule.V = 0;
            sortCodeRule.W = 0;
            sortCodeRule.X = 0;
            sortCodeRule.Y = 0;
            sortCodeRule.Z = 0;

            sortCodeRule.A = 0;
            sortCodeRule.B = 0;
          }
          break;
        case 9:
          // Exception 9 checks against a fixed sort code.
          sortCode = "309634";
          break;
        case 10:
          // Exception 10 has the same condition and weight changes as in Modulus10.
          if (accountNumber.Substring(6, 1) == "9" && accountNumber.Substring(1, 1) == "9")
          {
            if (accountNumber.Substring(0, 1) == "9" || accountNumber.Substring(0, 1) == "0")
            {
              sortCodeRule.U = 0;
              sortCodeRule.V = 0;
              sortCodeRule.W = 0;
              sortCodeRule.X = 0;
              sortCodeRule.Y = 0;
              sortCodeRule.Z = 0;

              sortCodeRule.A = 0;
              sortCodeRule.B = 0;

              suspendChecks = true;
            }
          }
          break;
      }


      sum += sortCodeRule.U * int.Parse(sortCode.Substring(0, 1));
      sum += sortCodeRule.V * int.Parse(sortCode.Substring(1, 1));
      sum += sortCodeRule.W * int.Parse(sortCode.Substring(2, 1));
      sum += sortCodeRule.X * int.Parse(sortCode.Substring(3, 1));
      sum += sortCodeRule.Y * int.Parse(sortCode.Substring(4, 1));
      sum += sortCodeRule.Z * int.Parse(sortCode.Substring(5, 1));

      sum += sortCodeRule.A * int.Parse(accountNumber.Substring(0, 1));
      sum += sortCodeRule.B * int.Parse(accountNumber.Substring(1, 1));
      sum += sortCodeRule.C * int.Parse(accountNumber.Substring(2, 1));
      sum += sortCodeRule.D * int.Parse(accountNumber.Substring(3, 1));
      sum += sortCodeRule.E * int.Parse(accountNumber.Substring(4, 1));
      sum += sortCodeRule.F * int.Parse(accountNumber.Substring(5, 1));
      sum += sortCodeRule.G * int.Parse(accountNumber.Substring(6, 1));
      sum += sortCodeRule.H * int.Parse(accountNumber.Substring(7, 1));

      switch (sortCodeRule.ExceptionRule)
      {
        case 4:
          // Remainder compared with the number formed by digits g and h, as in Modulus10.
          return sum % 11 == int.Parse(accountNumber.Substring(6, 2));
        case 5:
          // Same mod 11 rule on digit g as exception 5 in Modulus10.
          int remainder = sum % 11;
          switch (remainder)
          {
            case 0:
              return accountNumber.Substring(6, 1) == "0";
            case 1:
              return false;
            default:
              return int.Parse(accountNumber.Substring(6, 1)) == 11 - remainder;
          }
        case 6:
          // Exception 6 passes early and raises suspendChecks, as in Modulus10.
          if (int.Parse(accountNumber.Substring(0, 1)) >= 4 && int.Parse(accountNumber.Substring(0, 1)) <= 8 && accountNumber.Substring(6, 1) == accountNumber.Substring(7, 1))
          {
            suspendChecks = true;
            return true;
          }
          break;
      }

      // Plain rule: a sum of 33 passes, 34 fails.
      return sum % 11 == 0;
    }

    /// <summary>
    /// Double-alternate check: each weight-times-digit product is reduced to the sum of its digits
    /// before being added, so weight 2 on digit 7 adds 1 + 4 = 5. Unlike the modulus methods it
    /// never changes the rule's weights and takes no suspendChecks flag.
    /// </summary>
    private static bool DoubleAlternate(SortCodeRule sortCodeRule, string sortCode, string accountNumber, byte[] changesTsv)
    {
      int sum = 0;

      // Exception 3 passes outright when c is 6 or 9, before any sum is made.
      if (sortCodeRule.ExceptionRule == 3)
      {
        if (accountNumber.Substring(2, 1) == "6" || accountNumber.Substring(2, 1) == "9")
          return true;
      }

      if (sortCodeRule.ExceptionRule == 5)
      {
        // Exception 5 uses the replacement sort code from the changes file.
        sortCode = SubstitutionSortCode(sortCode, changesTsv);
      }

      sum += SumOfDigits(sortCodeRule.U * int.Parse(sortCode.Substring(0, 1)));
      sum += SumOfDigits(sortCodeRule.V * int.Parse(sortCode.Substring(1, 1)));
      sum += SumOfDigits(sortCodeRule.W * int.Parse(sortCode.Substring(2, 1)));
      sum += SumOfDigits(sortCodeRule.X * int.Parse(sortCode.Substring(3, 1)));
      sum += SumOfDigits(sortCodeRule.Y * int.Parse(sortCode.Substring(4, 1)));
      sum += SumOfDigits(sortCodeRule.Z * int.Parse(sortCode.Substring(5, 1)));

      sum += SumOfDigits(sortCodeRule.A * int.Parse(accountNumber.Substring(0, 1)));
      sum += SumOfDigits(sortCodeRule.B * int.Parse(accountNumber.Substring(1, 1)));
      sum += SumOfDigits(sortCodeRule.C * int.Parse(accountNumber.Substring(2, 1)));
      sum += SumOfDigits(sortCodeRule.D * int.Parse(accountNumber.Substring(3, 1)));
      sum += SumOfDigits(sortCodeRule.E * int.Parse(accountNumber.Substring(4, 1)));
      sum += SumOfDigits(sortCodeRule.F * int.Parse(accountNumber.Substring(5, 1)));
      sum += SumOfDigits(sortCodeRule.G * int.Parse(accountNumber.Substring(6, 1)));
      sum += SumOfDigits(sortCodeRule.H * int.Parse(accountNumber.Substring(7, 1)));

      if (sortCodeRule.ExceptionRule == 1)
      {
        // Exception 1 adds 27.
        sum += 27;
      }

      if (sortCodeRule.ExceptionRule == 5)
      {
        // Exception 5 checks h against the remainder mod 10: a sum of 43 leaves 3, so h must be 7,
        // and a remainder of 0 needs h to be 0.
        int remainder = sum % 10;

        return remainder != 0 ? int.Parse(accountNumber.Substring(7, 1)) == 10 - remainder : accountNumber.Substring(7, 1) == "0";
      }
      else
        return sum % 10 == 0;
    }

    /// <summary>
    /// Adds the decimal digits of number, formatted with the invariant culture: 14 gives 5, 0 gives
    /// 0.
    /// </summary>
    private static int SumOfDigits(int number)
    {
      return number.ToString(CultureInfo.InvariantCulture).ToCharArray().Sum(character => int.Parse(character.ToString()));
    }

    /// <summary>
    /// Checks the lengths and digits and normalises both values in place through ref, returning
    /// null when usable or a user-facing message otherwise.
    /// </summary>
    private static string ValidateSortCodeAccountNumber(ref string sortCode, ref string accountNumber)
    {
      int sort;
      // The sort code must be exactly six characters that parse as an int; the parsed value sort
      // is reused below for range tests.
      if (sortCode.Length != 6)
        return "Sortcode must be 6 numbers in length";
      else if (!int.TryParse(sortCode, out sort))
        return "Sortcode must be a valid number";

      // Parsing as a long lets account numbers of up to ten digits through; the length test below
      // runs on the trimmed text.
      if (!long.TryParse(accountNumber, out long account))
        return "Account number must be a valid number";

      accountNumber = accountNumber.Trim();

      switch (accountNumber.Length)
      {
        case 6:
        case 7:
          // Six or seven digits are left-padded with zeros: "1234567" becomes "01234567".
          accountNumber = accountNumber.PadLeft(8, '0');
          break;
        case 8:
          break;
        case 9:
          // Nine digits are accepted only in these sort code ranges: the first account digit
          // replaces the last sort code digit and the other eight form the account, so 720100 with
          // "123456789" becomes sort code "720101" and account "23456789".
          if ((sort >= 720000 && sort <= 720249) ||
              (sort >= 720251 && sort <= 724443) ||
              (sort >= 890000 && sort <= 890699))
          {
            sortCode = sortCode.Substring(0, 5) + accountNumber.Substring(0, 1);
            accountNumber = accountNumber.Substring(1, 8);
            break;
          }
          return "Account numbers are usually 8 numbers long";
        case 10:
          // Ten digits in the listed ranges drop the first two digits. Because sort is an int, a
          // leading zero is lost, so 10004 matches sort code "010004".
          if ((sort >= 10004 && sort <= 16715) ||
              (sort >= 500000 && sort <= 501029) ||
              (sort >= 502101 && sort <= 560070) ||
              (sort >= 600000 && sort <= 600108) ||
              (sort >= 600110 && sort <= 600124) ||
              (sort >= 600127 && sort <= 600142) ||
              (sort >= 600144 && sort <= 600149) ||
              (sort >= 600180 && sort <= 600304) ||
              (sort >= 600307 && sort <= 600312) ||
              (sort >= 600314 && sort <= 600355) ||
              (sort >= 600357 && sort <= 600851) ||
              (sort >= 600901 && sort <= 601360) ||
              (sort >= 601403 && sort <= 608028) ||
              (sort == 640001))
          {
            accountNumber = accountNumber.Substring(2);
            break;
          }
          else if (sortCode.StartsWith("82") && sortCode != "826918" && !sortCode.StartsWith("828"))
          {
            accountNumber = accountNumber.Substring(0, 8);
            break;
          }
          else if (accountNumber.StartsWith("00"))
          {
            accountNumber = accountNumber.Substring(2);
            break;
          }
          else if (sortCode == "609204")
          {
            accountNumber = accountNumber.Substring(0, 8);
            break;
          }
          return "Account numbers are usually 8 numbers long";
        default:
          // Any other length is rejected.
          return "Account numbers are usually 8 numbers long";
      }

      return null;
    }

    /// <summary>
    /// Returns every row of the sort code file whose inclusive start and end range holds the sort
    /// code, as new SortCodeRule objects, so weight changes made by the checks last only for this
    /// validation. Scanning stops at the first non-matching row after a match, so only matching
    /// rows next to each other in the file are picked up; no match gives an empty array.
    /// </summary>
    private SortCodeRule[] FetchSortCodeRules(string sortCode, byte[] sortCodesTsv)
    {
      int sortCodeValue = int.Parse(sortCode);
      bool found = false;

      List<SortCodeRule> sortCodeRules = new List<SortCodeRule>();

      using (MemoryStream memoryStream = new MemoryStream(sortCodesTsv))
      using (StreamReader streamReader = new StreamReader(memoryStream))
      using (Csv.CsvParser csv = new Csv.CsvParser(streamReader, new Csv.CsvConfiguration { Delimiter = "\t" }))
      {
        Dictionary<string, int> indexes = csv.Read().Select((header, i) => new { Header = header, Field = i }).ToDictionary(h => h.Header, h => h.Field);

        string[] data = csv.Read();

        while (data != null)
        {
          // Ranges compare as integers, so leading zeros in the file make no difference.
          if (sortCodeValue >= int.Parse(data[indexes["sort_code_start"]]) && sortCodeValue <= int.Parse(data[indexes["sort_code_end"]]))
          {
            found = true;

            // Algorithm is stored upper-cased; every field must parse as an int or the whole check
            // fails with the generic error.
            sortCodeRules.Add(new SortCodeRule
            {
              Algorithm = data[indexes["algorithm"]].ToUpper(),
              U = int.Parse(data[indexes["sc_u"]]),
              V = int.Parse(data[indexes["sc_v"]]),
              W = int.Parse(data[indexes["sc_w"]]),
              X = int.Parse(data[indexes["sc_x"]]),
              Y = int.Parse(data[indexes["sc_y"]]),
              Z = int.Parse(data[indexes["sc_z"]]),

              A = int.Parse(data[indexes["ac_a"]]),
              B = int.Parse(data[indexes["ac_b"]]),
              C = int.Parse(data[indexes["ac_c"]]),
              D = int.Parse(data[indexes["ac_d"]]),
              E = int.Parse(data[indexes["ac_e"]]),
              F = int.Parse(data[indexes["ac_f"]]),
              G = int.Parse(data[indexes["ac_g"]]),
              H = int.Parse(data[indexes["ac_h"]]),

              ExceptionRule = int.Parse(data[indexes["exception_rule"]]),
            });
          }
          else if (found)
            break;

          data = csv.Read();
        }
      }

      return sortCodeRules.ToArray();
    }

    /// <summary>
    /// Returns the first banks-file row whose sort_code equals the sort code numerically, or an
    /// empty BankDetails with null fields and AcceptsDirectDebit false when none matches.
    /// </summary>
    private BankDetails FetchBankDetails(string sortCode, byte[] banksTsv)
    {
      int sortCodeValue = int.Parse(sortCode);

      using (MemoryStream memoryStream = new MemoryStream(banksTsv))
      using (StreamReader streamReader = new StreamReader(memoryStream))
      using (Csv.CsvParser csv = new Csv.CsvParser(streamReader, new Csv.CsvConfiguration { Delimiter = "\t" }))
      {
        Dictionary<string, int> indexes = csv.Read().Select((header, i) => new { Header = header, Field = i }).ToDictionary(h => h.Header, h => h.Field);

        string[] data = csv.Read();

        while (data != null)
        {
          if (sortCodeValue == int.Parse(data[indexes["sort_code"]]))
          {
            // Postcode joins the outcode and incode with a space; direct debit counts as accepted
            // when the dr_disallowed column is empty.
            return new BankDetails
            {
              Bank = data[indexes["name"]],
              Branch = data[indexes["branch"]],
              Address1 = data[indexes["address1"]],
              Address2 = data[indexes["address2"]],
              Address3 = data[indexes["address3"]],
              Address4 = data[indexes["address4"]],
              Town = data[indexes["town"]],
              Postcode = data[indexes["postcode_outcode"]] + " " + data[indexes["postcode_incode"]],
              Phone = data[indexes["phone"]],
              AcceptsDirectDebit = string.IsNullOrEmpty(data[indexes["dr_disallowed"]])
            };
          }

          data = csv.Read();
        }
      }

      return new BankDetails();
    }
  }

  /// <summary>
  /// Result of a bank lookup; ValidateAccountAsync copies each property into the Imdb.
  /// </summary>
  public class BankDetails
  {
    public string Bank { get; set; }
    public string Branch { get; set; }
    public string Address1 { get; set; }
    public string Address2 { get; set; }
    public string Address3 { get; set; }
    public string Address4 { get; set; }
    public string Town { get; set; }
    public string Postcode { get; set; }
    public string Phone { get; set; }
    /// <summary>
    /// Written to the Imdb with bool.ToString, giving "True" or "False".
    /// </summary>
    public bool AcceptsDirectDebit { get; set; }

    public BankDetails()
    { }
  }

  /// <summary>
  /// One row of the sort code file: the check algorithm, a weight for each digit and an exception
  /// rule number.
  /// </summary>
  public class SortCodeRule
  {
    public string Algorithm { get; set; }
    /// <summary>
    /// U to Z multiply sort code digits one to six in the checks.
    /// </summary>
    public int U { get; set; }
    public int V { get; set; }
    public int W { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
    public int Z { get; set; }
    /// <summary>
    /// A to H multiply account number digits one to eight.
    /// </summary>
    public int A { get; set; }
    public int B { get; set; }
    public int C { get; set; }
    public int D { get; set; }
    public int E { get; set; }
    public int F { get; set; }
    public int G { get; set; }
    public int H { get; set; }
    /// <summary>
    /// Selects the special cases in the check methods; a value none of them handles leaves the
    /// plain check.
    /// </summary>
    public int ExceptionRule { get; set; }

    public SortCodeRule()
    { }
  }
}
