/*
 * Holds two lists, deal entries and price entries, with no logic.
 */
using System.Collections.Generic;

public class BankData
{
    public List<BestDealItem> bestDeal;
    public List<BankItem> price;
}
