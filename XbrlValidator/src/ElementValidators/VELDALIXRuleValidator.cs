/*
 * Validates one XBRL instance file with XQuery rules run through Saxon's XQJ interface, recording
 * each failure in a per-file error map. startValidation builds a fresh validator and loads the
 * FormA query lists. validateVELDALIXRules then parses the file, binds it to $cdocs on one shared
 * expression, registers the file with ErrorModel, and picks a group of checks by file-name prefix:
 * FormA, FormGPB, FormX or Form8. Each check prepends getImport's module import so its query can
 * call validator: helpers, then passes one message per failure to ErrorModel.addErrorCode. An
 * XQException inside a check is printed and loses only that check or that list entry.
 */
using System;
using ikvm.@internal;
using java.io;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using com.brarozo.xbrl.validator.common;
using com.brarozo.xbrl.validator.connection;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.process;
using com.brarozo.xbrl.validator.util;
using XQueryConnection = com.brarozo.xbrl.xquery.XQueryConnection;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	/// <summary>
	/// Holds the state for validating a single file: the expression bound to that file's document,
	/// the error map that ErrorModel.addFile returned for it, and the query lists. Every check
	/// method reads expr and localErrorHash, so validateVELDALIXRules must set them first. Before
	/// that, expr is null and a check throws a NullReferenceException, which its XQException
	/// handler does not catch.
	/// </summary>
	public class VELDALIXRuleValidator : java.lang.Object
	{
		/// <summary>
		/// The lists start empty. setQuries fills the FormA lists and setForm8Queries fills the
		/// Form 8 list. The connection, expression and error map are assigned in validateVELDALIXRules.
		/// </summary>
		public VELDALIXRuleValidator()
		{
			con = null;
			expr = null;
			localErrorHash = null;
			veldalix_queries = new ArrayList();
			veldalix_queries2 = new ArrayList();
			veldalix_queries3 = new ArrayList();
			veldalix_form8_queries = new ArrayList();
		}

		/// <summary>
		/// Fills the three FormA query lists. It must run once per instance before
		/// validateVELDALIXRules, because condition, condition8 and condition9 only iterate these lists.
		/// A second call would append every query again.
		/// </summary>
		private void setQuries()
		{
			// Checks NetLiabilitiesForSection42OfVELDALIXAct in each context. It must equal
			// LiabilitiesToOthersInIndia plus the excess of LiabilitiesToBankingSystemInIndia over
			// AssetsWithBankingSystemInIndia, and the excess counts only when positive. Example:
			// banking liabilities 100, banking assets 60 and others 500 give 540; with banking
			// assets of 120 the result is 500. A missing AssetsWithBankingSystemInIndia makes the
			// difference empty, so the else branch applies. A missing LiabilitiesToOthersInIndia
			// leaves the expected value empty, so the comparison is false and the element is
			// returned.
			veldalix_queries.add("declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_NetLiabilitiesForSection42OfVELDALIXAct :=$ele[name()='in-veldalix-rep:NetLiabilitiesForSection42OfVELDALIXAct']  \nlet $in-veldalix-rep_LiabilitiesToBankingSystemInIndia :=$ele[name()='in-veldalix-rep:LiabilitiesToBankingSystemInIndia']  \nlet $in-veldalix-rep_AssetsWithBankingSystemInIndia :=$ele[name()='in-veldalix-rep:AssetsWithBankingSystemInIndia']  \nlet $in-veldalix-rep_LiabilitiesToOthersInIndia :=$ele[name()='in-veldalix-rep:LiabilitiesToOthersInIndia']  \nfor $i in $in-veldalix-rep_NetLiabilitiesForSection42OfVELDALIXAct \nlet $temp:= \nif(($in-veldalix-rep_LiabilitiesToBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())-$in-veldalix-rep_AssetsWithBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text()))>0) \nthen \n($in-veldalix-rep_LiabilitiesToOthersInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())+($in-veldalix-rep_LiabilitiesToBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())-xs:decimal($in-veldalix-rep_AssetsWithBankingSystemInIndia[@contextRef=$i/@contextRef]/text())))  \nelse($in-veldalix-rep_LiabilitiesToOthersInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())) \nreturn if(xs:decimal($i/text())=$temp) \nthen() \nelse($i) ");
			// Same shape as the first query, but the expected
			// NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions also subtracts
			// LiabilitiesSubjectToZeroCRR from the same context. Example: banking liabilities 100,
			// banking assets 60, others 500 and LiabilitiesSubjectToZeroCRR 30 give 500 + 40 − 30
			// = 510. With banking assets of 120 the excess is negative, so the result is 500 − 30
			// = 470. A missing LiabilitiesSubjectToZeroCRR empties the expected value, so the
			// element is reported. Results from this entry are recorded as FormA_2.
			veldalix_queries.add("declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions :=$ele[name()='in-veldalix-rep:NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions']  \nlet $in-veldalix-rep_LiabilitiesToBankingSystemInIndia :=$ele[name()='in-veldalix-rep:LiabilitiesToBankingSystemInIndia']  \nlet $in-veldalix-rep_AssetsWithBankingSystemInIndia :=$ele[name()='in-veldalix-rep:AssetsWithBankingSystemInIndia']  \nlet $in-veldalix-rep_LiabilitiesToOthersInIndia :=$ele[name()='in-veldalix-rep:LiabilitiesToOthersInIndia'] \nlet $in-veldalix-rep_LiabilitiesSubjectToZeroCRR :=$ele[name()='in-veldalix-rep:LiabilitiesSubjectToZeroCRR'] \nfor $i in $in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions \nlet $temp := \nif(($in-veldalix-rep_LiabilitiesToBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())-$in-veldalix-rep_AssetsWithBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text()))>0) \nthen($in-veldalix-rep_LiabilitiesToOthersInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())+($in-veldalix-rep_LiabilitiesToBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text()) - $in-veldalix-rep_AssetsWithBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text()))-$in-veldalix-rep_LiabilitiesSubjectToZeroCRR[@contextRef=$i/@contextRef]/xs:decimal(text())) \nelse($in-veldalix-rep_LiabilitiesToOthersInIndia[@contextRef=$i/@contextRef]/xs:decimal(text()) - $in-veldalix-rep_LiabilitiesSubjectToZeroCRR[@contextRef=$i/@contextRef]/xs:decimal(text())) \nreturn if(xs:decimal($i/text())=$temp) \nthen() \nelse($i) ");
			// Each veldalix_queries2 entry returns a message string when validator:chkOutstanding holds
			// for the element and validator:chkRevaluation does not. condition8 treats any
			// non-empty result as an error, so an entry must return nothing or a single plain
			// string.
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentsInNonApprovedSecurities'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investments In NonApproved Securities not reported for Revaluation value')) \nelse() ");
			// Each entry in this list passes every fact of its element, from all contexts, to
			// chkOutstanding and chkRevaluation in a single call. So an entry yields at most one
			// message for the whole document, not one per context. Entries differ only in element
			// name and message text, and condition8 records their messages in the order they are
			// added here.
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentCommercialPapers'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Commercial Papers not reported for Revaluation value')) \nelse() ");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentsMutualFundsUnitTrust'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investments Mutual Funds Unit Trust not reported for Revaluation value')) \nelse() ");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentSharesInIndia'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Shares In India not reported for Revaluation value')) \n else()\t");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentSharesPublicSectorUndertakings'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Shares Public Sector Undertakings not reported for Revaluation value')) \nelse() ");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentSharesPrivateCorporateSector'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Shares Private Corporate Sector not reported for Revaluation value')) \nelse()\t");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentSharesPublicFinancialInstitutions'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Shares Public Financial Institutions not reported for Revaluation value')) \nelse() ");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentOtherShares'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Other Shares not reported for Revaluation value')) \nelse() ");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentDebenturesBondsInIndia'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Debentures Bonds In India not reported for Revaluation value')) \nelse()\t");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentDebenturesBondsPublicSectorUndertakings'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Debentures Bonds Public Sector Undertakings not reported for Revaluation value')) \nelse()\t");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentDebenturesBondsPrivateCorporateSector'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Debentures Bonds Private Corporate Sector not reported for Revaluation value')) \nelse()\t");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentDebenturesBondsPublicFinancialInstitutions'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Debentures Bonds Public Financial Institutions not reported for Revaluation value')) \nelse() ");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:InvestmentOtherDebenturesBonds'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Investment Other Debentures Bonds not reported for Revaluation value')) \nelse()\t");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:DepositsTowardsPrioritySectorsLendingsShortfall'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Deposits Towards Priority Sectors Lendings Shortfall not reported for Revaluation value'))  \nelse() ");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:SubscriptionsSharesDebenturesBondsinPrimaryMarket'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Subscriptions Shares Debentures Bonds in Primary Market not reported for Revaluation value')) \nelse()\t");
			veldalix_queries2.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp_ele := $ele[name()='in-veldalix-rep:SubscriptionsthroughPrivatePlacements'] \nreturn if(validator:chkOutstanding($temp_ele,$context)) \nthen(if(validator:chkRevaluation($temp_ele,$context))then()else('Subscriptions through Private Placements not reported for Revaluation value')) \nelse()\t");
			// Each veldalix_queries3 entry returns an <r errmsg='...'/> element. Its attribute joins
			// the label with the errmsg attribute of whatever validator:chkEntryForAllEle returns,
			// separated by a space. An empty result from chkEntryForAllEle means no error.
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_NonResidentExternalRupeeAccount := $ele[name()='in-veldalix-rep:NonResidentExternalRupeeAccount'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_NonResidentExternalRupeeAccount,$context) \nreturn if($ans)then(<r errmsg='{'Non Resident External Rupee Account not reported for :',$ans/@errmsg}'/>)else() ");
			// As with the entry above, each entry hands chkEntryForAllEle every fact of one
			// element from all contexts at once. condition9 reads only the errmsg attribute of the
			// returned r element, so the label written here is the start of the recorded message.
			// Entries differ only in element name and label, and their order here is the order of
			// the FormA_8 records.
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ResidentForeignCurrencyNewScheme := $ele[name()='in-veldalix-rep:ResidentForeignCurrencyNewScheme'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ResidentForeignCurrencyNewScheme,$context) \nreturn if($ans)then(<r errmsg='{'Resident Foreign Currency New Scheme not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ESCROWAccountsByIndianExporters := $ele[name()='in-veldalix-rep:ESCROWAccountsByIndianExporters'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ESCROWAccountsByIndianExporters,$context) \nreturn if($ans)then(<r errmsg='{'ESCROWAccounts By Indian Exporters not reported for :',$ans/@errmsg}'/>)else() ");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ForeignCreditLineForPreShipmentCreditAccount := $ele[name()='in-veldalix-rep:ForeignCreditLineForPreShipmentCreditAccount'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ForeignCreditLineForPreShipmentCreditAccount,$context) \nreturn if($ans)then(<r errmsg='{'Foreign Credit Line For PreShipment Credit Account not reported for :',$ans/@errmsg}'/>)else()\t ");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_CreditBalancesinACUAccount := $ele[name()='in-veldalix-rep:CreditBalancesinACUAccount'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_CreditBalancesinACUAccount,$context) \nreturn if($ans)then(<r errmsg='{'Credit Balances in ACU Account not reported for :',$ans/@errmsg}'/>)else() ");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_DepositsAndSchemesOther := $ele[name()='in-veldalix-rep:DepositsAndSchemesOther'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_DepositsAndSchemesOther,$context) \nreturn if($ans)then(<r errmsg='{'Deposits And Schemes Other not reported for :',$ans/@errmsg}'/>)else() ");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ForeignCurrencyLiabilitiesToBankingSystemInIndia := $ele[name()='in-veldalix-rep:ForeignCurrencyLiabilitiesToBankingSystemInIndia'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ForeignCurrencyLiabilitiesToBankingSystemInIndia,$context) \nreturn if($ans)then(<r errmsg='{'Foreign Currency Liabilities To Banking System In India not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_InterBankForeignCurrencyDeposits := $ele[name()='in-veldalix-rep:InterBankForeignCurrencyDeposits'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_InterBankForeignCurrencyDeposits,$context) \nreturn if($ans)then(<r errmsg='{'Inter Bank Foreign Currency Deposits not reported for :',$ans/@errmsg}'/>)else() ");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_InterBankForeignCurrencyBorrowings := $ele[name()='in-veldalix-rep:InterBankForeignCurrencyBorrowings'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_InterBankForeignCurrencyBorrowings,$context) \nreturn if($ans)then(<r errmsg='{'Inter Bank Foreign Currency Borrowings not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_OverseasBorrowings := $ele[name()='in-veldalix-rep:OverseasBorrowings'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_OverseasBorrowings,$context) \nreturn if($ans)then(<r errmsg='{'Overseas Borrowings not reported for :',$ans/@errmsg}'/>)else() ");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ForeignCurrencyAssetsWithBankingSystemInIndia := $ele[name()='in-veldalix-rep:ForeignCurrencyAssetsWithBankingSystemInIndia'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ForeignCurrencyAssetsWithBankingSystemInIndia,$context) \nreturn if($ans)then(<r errmsg='{'Foreign Currency Assets With Banking System In India not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ForeignCurrencyNonResidentBanksScheme := $ele[name()='in-veldalix-rep:ForeignCurrencyNonResidentBanksScheme'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ForeignCurrencyNonResidentBanksScheme,$context) \nreturn if($ans)then(<r errmsg='{'Foreign Currency Non Resident Banks Scheme not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ForeignCurrencyLendingAssetsInIndia := $ele[name()='in-veldalix-rep:ForeignCurrencyLendingAssetsInIndia'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ForeignCurrencyLendingAssetsInIndia,$context) \nreturn if($ans)then(<r errmsg='{'Foreign Currency Lending Assets In India not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_OtherForeignCurrencyAssetsWithBankingSystemInIndia := $ele[name()='in-veldalix-rep:OtherForeignCurrencyAssetsWithBankingSystemInIndia'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_OtherForeignCurrencyAssetsWithBankingSystemInIndia,$context) \nreturn if($ans)then(<r errmsg='{'Other Foreign Currency Assets With Banking System In India not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ForeignCurrencyBankCreditInIndia := $ele[name()='in-veldalix-rep:ForeignCurrencyBankCreditInIndia'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ForeignCurrencyBankCreditInIndia,$context) \nreturn if($ans)then(<r errmsg='{'Foreign Currency Bank Credit In India not reported for :',$ans/@errmsg}'/>)else()\t ");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_OtherForeignCurrencyAssetsWithOthersInIndia := $ele[name()='in-veldalix-rep:OtherForeignCurrencyAssetsWithOthersInIndia'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_OtherForeignCurrencyAssetsWithOthersInIndia,$context) \nreturn if($ans)then(<r errmsg='{'Other Foreign Currency Assets With Others In India not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_OverseasForeignCurrencyAssets := $ele[name()='in-veldalix-rep:OverseasForeignCurrencyAssets'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_OverseasForeignCurrencyAssets,$context) \nreturn if($ans)then(<r errmsg='{'Overseas Foreign Currency Assets not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ForeignCurrencyNonResidentBanksSchemeShortTerm := $ele[name()='in-veldalix-rep:ForeignCurrencyNonResidentBanksSchemeShortTerm'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ForeignCurrencyNonResidentBanksSchemeShortTerm,$context) \nreturn if($ans)then(<r errmsg='{'Foreign Currency Non Resident Banks Scheme Short Term not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ForeignCurrencyNonResidentBanksSchemeLongTerm := $ele[name()='in-veldalix-rep:ForeignCurrencyNonResidentBanksSchemeLongTerm'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ForeignCurrencyNonResidentBanksSchemeLongTerm,$context) \nreturn if($ans)then(<r errmsg='{'Foreign Currency Non Resident Banks Scheme Long Term not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_OtherNonResidentDeposits := $ele[name()='in-veldalix-rep:OtherNonResidentDeposits'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_OtherNonResidentDeposits,$context) \nreturn if($ans)then(<r errmsg='{'Other Non Resident Deposits not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_OtherDepositsAndSchemes := $ele[name()='in-veldalix-rep:OtherDepositsAndSchemes'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_OtherDepositsAndSchemes,$context) \nreturn if($ans)then(<r errmsg='{'Other Deposits And Schemes not reported for :',$ans/@errmsg}'/>)else()\t ");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ExchangeEarnersForeignCurrency := $ele[name()='in-veldalix-rep:ExchangeEarnersForeignCurrency'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ExchangeEarnersForeignCurrency,$context) \nreturn if($ans)then(<r errmsg='{'Exchange Earners Foreign Currency not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ResidentForeignCurrencyAccounts := $ele[name()='in-veldalix-rep:ResidentForeignCurrencyAccounts'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ResidentForeignCurrencyAccounts,$context) \nreturn if($ans)then(<r errmsg='{'Resident Foreign Currency Accounts not reported for :',$ans/@errmsg}'/>)else()\t");
			veldalix_queries3.add("declare variable $cdocs external; \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_ResidentForeignCurrencyOldScheme := $ele[name()='in-veldalix-rep:ResidentForeignCurrencyOldScheme'] \nlet $ans := validator:chkEntryForAllEle($in-veldalix-rep_ResidentForeignCurrencyOldScheme,$context) \nreturn if($ans)then(<r errmsg='{'Resident Foreign Currency Old Scheme not reported for :',$ans/@errmsg}'/>)else() ");
		}

		/// <summary>
		/// Prepares the shared expression for one file and runs the checks that belong to its form.
		/// The file is registered with ErrorModel before the bound test, so a file that failed to
		/// parse or bind still gets an error map, just with no check results in it.
		/// localErrorDetail is only passed through to ErrorModel.addFile. A name that matches none
		/// of the four prefixes is registered and then left unchecked.
		/// </summary>
		private void validateVELDALIXRules(string filePath, HashMap localErrorDetail)
		{
			// Stays false unless the connection, parsing, expression creation and binding all
			// finish and a document item exists. Any exception in that sequence is printed and
			// leaves it false.
			bool bound = false;
			try
			{
				// The connection and expression are kept in fields because every check method
				// executes its query through expr. con itself is only used here, to create that
				// expression.
				con = (SaxonXQConnection)XQueryConnection.getConnection();
				XQItem xqItem = getXQItem(filePath);
				expr = (SaxonXQExpression)con.createExpression();
				SaxonXQExpression expression = expr;
				// The name cdocs matches the declare variable $cdocs external line at the head of
				// each query, so every check in this run queries the same bound document. Binding
				// happens once, before any check executes.
				expression.bindItem(new javax.xml.@namespace.QName("cdocs"), xqItem);
				bound = xqItem != null;
			}
			catch (Exception ex)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			// Takes the text after the last backslash as the file name: C:\in\FormA_01.xml gives
			// FormA_01.xml. With no backslash, LastIndexOf returns -1, the start becomes 0 and the
			// whole path is used. The map that addFile returns becomes the target of every
			// addErrorCode call for this file.
			localErrorHash = ErrorModel.addFile(filePath.Substring(filePath.LastIndexOf("\\", StringComparison.Ordinal) + 1, filePath.Length - (filePath.LastIndexOf("\\", StringComparison.Ordinal) + 1)), localErrorDetail);
			// Without a bound document the queries would have no $cdocs value, so no check runs
			// and the file keeps only what addFile set up.
			if (!bound)
			{
				return;
			}
			// The prefix tests are ordinal and so case-sensitive: forma_01.xml matches no branch.
			// Only the first matching branch runs. None of the other three prefixes starts with
			// FormA, so a name can match only one branch.
			if (FileStructure.getFileName(filePath).StartsWith("FormA", StringComparison.Ordinal))
			{
				// The FormA checks run in this order, which is also the order their codes reach
				// the error map. Each check executes its own queries against expr, so an
				// XQException in one does not skip the rest.
				condition();
				condition2();
				condition3();
				condition4();
				condition7();
				condition8();
				condition9();
				condition10();
				condition11();
				condition12();
				condition13();
				condition14();
				condition15();
			}
			else if (FileStructure.getFileName(filePath).StartsWith("FormGPB", StringComparison.Ordinal))
			{
				// FormGPB files get a single check: presence with text for six elements.
				chkMendatoryEle();
			}
			else if (FileStructure.getFileName(filePath).StartsWith("FormX", StringComparison.Ordinal))
			{
				// FormX files run the three value checks before the mandatory-element check. All
				// four write to the same map under separate FormX codes.
				chkFormXCondition1();
				chkFormXCondition2();
				chkFormXCondition3();
				chkFormXMendatoryEle();
			}
			else if (FileStructure.getFileName(filePath).StartsWith("Form8", StringComparison.Ordinal))
			{
				// The Form 8 list is built here rather than in startValidation, so it exists only
				// for Form 8 files. It must be filled before chkForm8Add1 iterates it.
				// chkFrom8Condition10 to 14 carry their queries inline and do not read the list.
				setForm8Queries();
				chkForm8Add1();
				chkFrom8Condition10();
				chkFrom8Condition11();
				chkFrom8Condition12();
				chkFrom8Condition13();
				chkFrom8Condition14();
			}
		}

		/// <summary>
		/// Parses the file into an XQItem, using a reader from XMLReader.getInputStreamReader and a
		/// connection from XQueryConnection.getConnection. Every failure is printed and becomes a
		/// null return, which validateVELDALIXRules treats as a document that could not be bound.
		/// </summary>
		private static XQItem getXQItem(string filePath)
		{
			XQItem result = null;
			try
			{
				InputStreamReader inputStreamReader = XMLReader.getInputStreamReader(filePath);
				SaxonXQConnection saxonXQConnection = (SaxonXQConnection)XQueryConnection.getConnection();
				// No base URI and no item type are passed, so the item is built from the reader's
				// content alone.
				result = saxonXQConnection.createItemFromDocument(inputStreamReader, null, null);
				inputStreamReader.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
			catch (IOException ex2)
			{
				ex2.printStackTrace();
			}
			catch (Exception ex3)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex3);
			}
			return result;
		}

		/// <summary>
		/// Runs each veldalix_queries entry. Every returned item is an element whose reported value
		/// differs from the value computed from its siblings in the same context.
		/// </summary>
		public virtual void condition()
		{
			// Prints the entry count to standard output before the entries run. condition8,
			// condition9 and chkForm8Add1 print the same trace for their own lists.
			java.lang.System.@out.println("List Size : " + veldalix_queries.size());
			// The try sits inside the loop, so an XQException from one entry is printed and the
			// next entry still runs.
			for (int i = 0; i < veldalix_queries.size(); i++)
			{
				try
				{
					// getImport supplies the module import that declares the validator prefix. If
					// getImport returns null, C# concatenation treats it as empty text, the prefix
					// is undeclared, and executeQuery throws an XQException for this entry.
					XQResultSequence xqResultSequence = expr.executeQuery(getImport() + (string)veldalix_queries.get(i));
					// Each item the FormA_1 and FormA_2 queries return is one failing element, so
					// each iteration records one error.
					while (xqResultSequence.next())
					{
						SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						string contextRef = null;
						// Scans the nodes from iterateAxis(2) and keeps the value of the last one
						// whose display name contains contextRef. If none matches, contextRef
						// stays null. C# concatenation renders null as empty, so the message reads
						// "ContextRef :  Value :" with nothing in between.
						AxisIterator axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo attribute = (NodeInfo)axisIterator.current();
							string displayName = attribute.getDisplayName();
							if (displayName.Contains("contextRef"))
							{
								contextRef = attribute.getStringValue();
							}
						}
						// FormA_1 and FormA_2 come from the position in veldalix_queries, so the two
						// entries added first in setQuries must stay first. The checks from
						// condition2 onward use fixed codes starting at FormA_3. The message
						// layout is element name, context, value, then "!!" with the source line
						// number last.
						ErrorModel.addErrorCode("FormA_" + (i + 1), localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
					}
					xqResultSequence.close();
				}
				catch (XQException ex)
				{
					ex.printStackTrace();
				}
			}
		}

		/// <summary>
		/// FormA_3 applies only when InvestmentsinGovernmentSecuritiesShortTerm is absent from the
		/// whole document and InvestmentsinGovernmentSecuritiesLongTerm is present. In that case
		/// all LongTerm facts, across contexts, are returned together when chkOutstanding holds for
		/// them and chkRevaluation does not. If ShortTerm exists in any context, nothing is
		/// checked.
		/// </summary>
		public virtual void condition2()
		{
			try
			{
				// The text between (: and :) inside the query is an XQuery comment, so only the
				// presence of ShortTerm is tested. A ShortTerm fact with value 0 still counts as
				// present and skips the rule.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_InvestmentsinGovernmentSecuritiesShortTerm := $ele[name()='in-veldalix-rep:InvestmentsinGovernmentSecuritiesShortTerm'] \n" + "let $temp := if( not($in-veldalix-rep_InvestmentsinGovernmentSecuritiesShortTerm) (:or ($in-veldalix-rep_InvestmentsinGovernmentSecuritiesShortTerm[xs:decimal(text())=0]):)) \n" + "then( \n" + "if($ele[name()='in-veldalix-rep:InvestmentsinGovernmentSecuritiesLongTerm']) \n" + "then( \n" + "let $in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm := $ele[name()='in-veldalix-rep:InvestmentsinGovernmentSecuritiesLongTerm'] \n" + "let $temp1 := if(validator:chkOutstanding($in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm,$context)) \n" + "then(if(validator:chkRevaluation($in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm,$context)) \n" + "then() \n" + "else($in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm) \n" + " )  \n" + "else()  \n" + "return $temp1 \n" + " ) \n" + "else()  \n" + " ) \n" + "else()  \n" + "return $temp ");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					// One record per returned LongTerm element, each with its own context, value
					// and source line.
					ErrorModel.addErrorCode("FormA_3", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormA_4: when PaidupEquityShareCapital is absent from the document, ReservesSurplus must
		/// be present. Presence means at least one fact of that name, and values are not read. When
		/// PaidupEquityShareCapital exists, the query returns nothing.
		/// </summary>
		public virtual void condition3()
		{
			try
			{
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_PaidupEquityShareCapital := $ele[name()='in-veldalix-rep:PaidupEquityShareCapital'] \n" + "let $temp := if(not($in-veldalix-rep_PaidupEquityShareCapital)) \n" + "then( let $in-veldalix-rep_ReservesSurplus :=$ele[name()='in-veldalix-rep:ReservesSurplus'] \n" + "let $temp1 := if($in-veldalix-rep_ReservesSurplus) \n" + " then() \n" + "else('error') \n" + "return $temp1  \n" + " ) \n" + "else()  \n" + "return $temp ");
				// The failing branch returns the single string error. The passing branches return
				// nothing, which never equals "error", so only a failure records the code.
				if (xqResultSequence.getSequenceAsString(null).Equals("error"))
				{
					// The code is recorded with a null message, so the code alone identifies the
					// failure.
					ErrorModel.addErrorCode("FormA_4", localErrorHash, null);
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormA_5: at least one fact named NonResidentOrdinaryDeposits or
		/// NonResidentExternalRupeeAccount must exist somewhere in the document. Values and
		/// contexts are not checked, and one fact of either name is enough.
		/// </summary>
		public virtual void condition4()
		{
			try
			{
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let  $in-veldalix-rep_NonResidentOrdinaryDeposits := $ele[name()='in-veldalix-rep:NonResidentOrdinaryDeposits'] \n" + "let $in-veldalix-rep_NonResidentExternalRupeeAccount := $ele[name()='in-veldalix-rep:NonResidentExternalRupeeAccount'] \n" + "return if(not($in-veldalix-rep_NonResidentOrdinaryDeposits or $in-veldalix-rep_NonResidentExternalRupeeAccount)) \n" + "then('error') \n" + "else()");
				string sequence = xqResultSequence.getSequenceAsString(null);
				// Contains behaves like the exact test in condition3 here, because the query
				// returns either nothing or the single string error.
				if (sequence.Contains("error"))
				{
					ErrorModel.addErrorCode("FormA_5", localErrorHash, "  EITHER NRO or NRE is MANDATORY ");
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormA_6: when InvestmentsinGovernmentSecuritiesShortTerm is absent,
		/// InvestmentsinGovernmentSecuritiesLongTerm must exist and chkOutstanding must hold for
		/// its facts. A missing LongTerm and a failing chkOutstanding both give error. If ShortTerm
		/// exists in any context, the query returns nothing. Unlike condition2, this rule never
		/// consults chkRevaluation and records one code with no message.
		/// </summary>
		public virtual void condition7()
		{
			try
			{
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_InvestmentsinGovernmentSecuritiesShortTerm := $ele[name()='in-veldalix-rep:InvestmentsinGovernmentSecuritiesShortTerm'] \n" + "let $temp := if( not($in-veldalix-rep_InvestmentsinGovernmentSecuritiesShortTerm)) \n" + "then( \n" + "if($ele[name()='in-veldalix-rep:InvestmentsinGovernmentSecuritiesLongTerm']) \n" + "then( \n" + "let $in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm := $ele[name()='in-veldalix-rep:InvestmentsinGovernmentSecuritiesLongTerm'] \n" + "let $temp1 := if(validator:chkOutstanding($in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm,$context)) \n" + "then() \n" + "else('error') \n" + "return $temp1 \n" + " ) \n" + "else('error') \n" + ") \n" + "else() \n" + "return $temp ");
				// As in condition3, only the exact string error records the code.
				if (xqResultSequence.getSequenceAsString(null).Equals("error"))
				{
					ErrorModel.addErrorCode("FormA_6", localErrorHash, null);
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Runs each veldalix_queries2 entry and records its whole result text under FormA_7,
		/// rather than one record per item. Each entry yields at most one message, so a failing
		/// entry adds one record whose text is that message.
		/// </summary>
		public virtual void condition8()
		{
			java.lang.System.@out.println("List Size : " + veldalix_queries2.size());
			for (int i = 0; i < veldalix_queries2.size(); i++)
			{
				try
				{
					XQResultSequence xqResultSequence = expr.executeQuery(getImport() + (string)veldalix_queries2.get(i));
					string sequenceAsString = xqResultSequence.getSequenceAsString(null);
					// Both null and empty text count as a pass. Any other text, even whitespace,
					// becomes an error record.
					if (sequenceAsString != null && !sequenceAsString.Equals(""))
					{
						ErrorModel.addErrorCode("FormA_7", localErrorHash, sequenceAsString);
					}
					xqResultSequence.close();
				}
				catch (XQException ex)
				{
					ex.printStackTrace();
				}
			}
		}

		/// <summary>
		/// Runs each veldalix_queries3 entry and records one FormA_8 error per returned r element,
		/// using its errmsg attribute as the message.
		/// </summary>
		public virtual void condition9()
		{
			java.lang.System.@out.println("List Size : " + veldalix_queries3.size());
			for (int i = 0; i < veldalix_queries3.size(); i++)
			{
				try
				{
					// errorMessage is reset for each entry but not for each item. An item without
					// an errmsg attribute would be recorded with the previous item's text.
					string errorMessage = null;
					XQResultSequence xqResultSequence = expr.executeQuery(getImport() + (string)veldalix_queries3.get(i));
					while (xqResultSequence.next())
					{
						SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis(2);
						while (axisIterator.moveNext())
						{
							NodeInfo attribute = (NodeInfo)axisIterator.current();
							string displayName = attribute.getDisplayName();
							// Contains matches any attribute name that includes errmsg, and the
							// last match wins.
							if (displayName.Contains("errmsg"))
							{
								errorMessage = attribute.getStringValue();
							}
						}
						ErrorModel.addErrorCode("FormA_8", localErrorHash, errorMessage);
					}
					xqResultSequence.close();
				}
				catch (XQException ex)
				{
					ex.printStackTrace();
				}
			}
		}

		/// <summary>
		/// FormA_9: every OtherLiabilitiesOnWhichCRRIsRequired fact must be exactly zero. Each fact
		/// that is not is recorded with its context and source line.
		/// </summary>
		public virtual void condition10()
		{
			try
			{
				// Because it is declared outside the loop, contextRef keeps the previous item's
				// value when a later item has no contextRef attribute.
				string contextRef = null;
				// A fact with no text casts to an empty sequence, so the = comparison is false and
				// not() makes it true: an empty fact is reported as non-zero. Non-numeric text
				// fails the cast and raises an XQException, and then no FormA_9 record is made for
				// any fact. For example, 0 and 0.00 pass, while 5 is reported.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $ele1 :=$ele[name()='in-veldalix-rep:OtherLiabilitiesOnWhichCRRIsRequired'] \n" + "let $result := $ele1[not(xs:decimal(text()) = xs:decimal('0'))] \n" + "return if($result)then($result)else()");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormA_9", localErrorHash, nodeInfo.getDisplayName() + " contextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormA_10 looks at NonResidentExternalRupeeAccount and NonResidentOrdinaryDeposits facts
		/// whose value is not zero. It records each one for which chkRevaluation holds, called with
		/// that single fact and all contexts. Zero-valued facts are never recorded, and empty facts
		/// pass the non-zero filter just as in condition10.
		/// </summary>
		public virtual void condition11()
		{
			try
			{
				string contextRef = null;
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $ele1 :=$ele[name() = 'in-veldalix-rep:NonResidentExternalRupeeAccount' or name()='in-veldalix-rep:NonResidentOrdinaryDeposits']\t\n" + "let $result := $ele1[not(xs:decimal(text()) = xs:decimal('0'))] \n" + "for $i in $result \n" + "return if(validator:chkRevaluation($i,$context))then($i)else()");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormA_10", localErrorHash, nodeInfo.getDisplayName() + " contextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		public virtual void condition12()
		{
			try
			{
				// FormA_11: each of the seven listed names must occur at least once. The test is
				// contains on the qualified name, so any prefix matches, and so does any longer
				// name that contains the listed one. Presence alone satisfies the rule, so a fact
				// with empty text passes, unlike in the FormGPB check.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $temp := <temp><PaidupEquityShareCapital/> \n" + "<NonResidentExternalRupeeAccount/> \n" + "<InvestmentsinGovernmentSecuritiesShortTerm/> \n" + "<TotalCRRRequiredToBeMaintainedSection42/> \n" + "<OtherLiabilitiesOnWhichCRRIsRequired/> \n" + "<NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions/> \n" + "<DepositsRequiredtobeMaintainedasperCurrentRateOfCRR/> \n" + "</temp> \n" + "for $i in $temp/* \n" + "return if($ele[contains(name(),$i/name())])then()else($i)");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					// The list child's display name has no prefix, so the message is the bare
					// name, for example PaidupEquityShareCapital.
					ErrorModel.addErrorCode("FormA_11", localErrorHash, nodeInfo.getDisplayName());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormA_12: every CashReserveRatio and
		/// NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions fact must be greater
		/// than zero.
		/// </summary>
		public virtual void condition13()
		{
			try
			{
				string contextRef = null;
				// Zero, negative and empty facts all fail the > test and are reported: 0 and -3
				// are reported, while 0.04 passes. Non-numeric text raises an XQException, and
				// nothing is recorded for this check.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $ele1 :=$ele[name()='in-veldalix-rep:CashReserveRatio' or name()='in-veldalix-rep:NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions'] \n" + "let $result := $ele1[not(xs:decimal(text()) > xs:decimal('0'))] \n" + "return if($result)then($result)else()");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormA_12", localErrorHash, nodeInfo.getDisplayName() + " contextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormA_13: each DepositsRequiredtobeMaintainedasperCurrentRateOfCRR fact must be positive
		/// and equal the rounded product computed in the query. When no such fact exists, the check
		/// is skipped.
		/// </summary>
		public virtual void condition14()
		{
			try
			{
				string contextRef = null;
				// The expected value is round(NetDemandTimeLiabilities of the same context ×
				// CashReserveRatio × 1000). Example: 5000 and 0.04 give 200000, so 200000 passes
				// and 199999 is reported. round sends halves upward, so 1234.5 becomes 1235.
				// CashReserveRatio is not filtered by context, so a single such fact is expected;
				// with two, the multiplication raises an XQException and nothing is recorded. A
				// missing NetDemandTimeLiabilities fact empties the product, so the fact is
				// reported.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_DepositsRequiredtobeMaintainedasperCurrentRateOfCRR := $ele[name() = 'in-veldalix-rep:DepositsRequiredtobeMaintainedasperCurrentRateOfCRR'] \n" + "let $in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions:=$ele[name()='in-veldalix-rep:NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions']  \n" + "let $in-veldalix-rep_CashReserveRatio:=$ele[name()='in-veldalix-rep:CashReserveRatio']  \n" + "return if($in-veldalix-rep_DepositsRequiredtobeMaintainedasperCurrentRateOfCRR) \n" + "then( for $i in $in-veldalix-rep_DepositsRequiredtobeMaintainedasperCurrentRateOfCRR \n" + "return if(($i/xs:decimal(text()) > xs:decimal('0')) and ($i/xs:decimal(text()) = round($in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions[@contextRef=$i/@contextRef]/xs:decimal(text()) * $in-veldalix-rep_CashReserveRatio/xs:decimal(text()) * 1000)))" + "then( )" + "else($i)" + ") else()");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormA_13", localErrorHash, nodeInfo.getDisplayName() + " contextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormA_14 applies the formula and rules of condition14 to
		/// TotalCRRRequiredToBeMaintainedSection42. Each fact must be positive and equal
		/// round(NetDemandTimeLiabilities of its context × CashReserveRatio × 1000).
		/// </summary>
		public virtual void condition15()
		{
			try
			{
				string contextRef = null;
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_TotalCRRRequiredToBeMaintainedSection42 := $ele[name() = 'in-veldalix-rep:TotalCRRRequiredToBeMaintainedSection42'] \n" + "let $in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions:=$ele[name()='in-veldalix-rep:NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions']  \n" + "let $in-veldalix-rep_CashReserveRatio:=$ele[name()='in-veldalix-rep:CashReserveRatio']  \n" + "return if($in-veldalix-rep_TotalCRRRequiredToBeMaintainedSection42) \n" + "then( for $i in $in-veldalix-rep_TotalCRRRequiredToBeMaintainedSection42 \n" + "return if(($i/xs:decimal(text()) > xs:decimal('0')) and ($i/xs:decimal(text()) = round($in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions[@contextRef=$i/@contextRef]/xs:decimal(text()) * $in-veldalix-rep_CashReserveRatio/xs:decimal(text()) * 1000)))" + "then( )" + "else($i)" + ") else()");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormA_14", localErrorHash, nodeInfo.getDisplayName() + " contextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormGPB_1: each of six names must appear, and at least one occurrence must have text.
		/// Matching uses contains on the qualified name, so any prefix is accepted. A name that is
		/// missing, or whose every occurrence is empty, is recorded by its bare name.
		/// </summary>
		public virtual void chkMendatoryEle()
		{
			try
			{
				// Because of contains, NetOpenExchangePosition is also matched by
				// NetOpenExchangePositionDomesticCurrency. A file that has only the longer name
				// with text therefore passes both list entries.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $temp := <temp><ForeignCurrencyBalances/> \n" + "<NetOpenExchangePosition/> \n" + "<NetOpenExchangePositionDomesticCurrency/> \n" + "<AggregateGapLimitMaintained/> \n" + "<ValueatRiskMaintained/> \n" + "<ForeignCurrencyMaturityMismatch/> \n" + "</temp> \n" + "for $i in $temp/* \n" + "let $temp_ele := $ele[contains(name(),$i/name())] \n" + "return if($temp_ele)then( \n" + "if($temp_ele[not(empty(text()))])then()else($i) \n" + ")else($i)");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					// Records the bare list name, for example ValueatRiskMaintained.
					ErrorModel.addErrorCode("FormGPB_1", localErrorHash, nodeInfo.getDisplayName());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormX_1: PercentageOfCleanAdvances must equal UnsecuredAdvances / Advances in the same
		/// context, with both sides rounded half-to-even to 4 places. Example: 250 / 1000 = 0.25,
		/// so 0.25, 0.2500 and 0.25004 pass, while 0.2501 fails. When Advances is missing, empty or
		/// zero, the expected value is 0. Names are matched with contains(), so any fact whose name
		/// begins with in-veldalix-rep:Advances in that context is included.
		/// </summary>
		public virtual void chkFormXCondition1()
		{
			try
			{
				// Both operands must resolve to single values. A second Advances match in the
				// context, such as in-veldalix-rep:AdvancesToBanksInIndia, makes the division a
				// sequence operation that raises an XQException, and then no FormX_1 record is
				// made for any element. A missing UnsecuredAdvances with non-zero Advances empties
				// the quotient, so the fact is reported.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $PercentageOfCleanAdvances := $ele[contains(name(),'in-veldalix-rep:PercentageOfCleanAdvances')] \n" + "for $i in $PercentageOfCleanAdvances \n" + "let $advances := $ele[contains(name(),'in-veldalix-rep:Advances') and @contextRef = $i/@contextRef] \n" + "let $unsecured_advances := $ele[contains(name(),'in-veldalix-rep:UnsecuredAdvances') and @contextRef = $i/@contextRef] \n" + "let $ans :=  if(not($advances) or empty($advances/text()) or $advances/xs:decimal(text()) = xs:decimal(0)) \n" + "then('0') \n" + "else($unsecured_advances/xs:decimal(text()) div $advances/xs:decimal(text())) \n" + "return if(round-half-to-even($i/xs:decimal(text()),4) = round-half-to-even(xs:decimal($ans),4))then()else($i)");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormX_1", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormX_2: PercentageOfAdvancesToDeposits must equal Advances divided by Deposits in the
		/// same context, with both sides rounded half-to-even to four places. A missing, empty or
		/// zero Deposits makes the expected value 0. Example: 800 / 1000 = 0.8, so 0.8 and 0.80004
		/// pass and 0.8001 fails.
		/// </summary>
		public virtual void chkFormXCondition2()
		{
			try
			{
				// Deposits is matched with contains on in-veldalix-rep:Deposits, which also
				// catches longer names such as
				// in-veldalix-rep:DepositsTowardsPrioritySectorsLendingsShortfall. Two matches in
				// one context make the division raise an XQException, and the check then records
				// nothing.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $PercentageOfAdvancesToDeposits := $ele[contains(name(),'in-veldalix-rep:PercentageOfAdvancesToDeposits')] \n" + "for $i in $PercentageOfAdvancesToDeposits \n" + "let $advances := $ele[contains(name(),'in-veldalix-rep:Advances') and @contextRef = $i/@contextRef] \n" + "let $Deposits := $ele[contains(name(),'in-veldalix-rep:Deposits') and @contextRef = $i/@contextRef] \n" + "let $ans :=  if(not($Deposits) or empty($Deposits/text()) or $Deposits/xs:decimal(text()) = xs:decimal(0)) \n" + "then('0') \n" + "else($advances/xs:decimal(text()) div $Deposits/xs:decimal(text())) \n" + "return if(round-half-to-even($i/xs:decimal(text()),4) = round-half-to-even(xs:decimal($ans),4))then()else($i)");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormX_2", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormX_3: MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct must equal
		/// 0.75 times the NetDemandTimeLiabilities fact of the same context. The comparison is
		/// exact, with no rounding.
		/// </summary>
		public virtual void chkFormXCondition3()
		{
			try
			{
				// Example: a NetDemandTimeLiabilities value of 1000 requires 750. 750.00 passes
				// because decimals compare by value, and 750.01 is reported. contains is
				// case-sensitive, so only the spelling with AfterDeduction matches, not the
				// lower-case spelling the FormA checks use. A missing partner makes the product
				// empty, so the fact is reported.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct := $ele[contains(name(),'MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct')] \n" + "for $i in $MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct \n" + "return if($i/xs:decimal(text()) = $ele[contains(name(),'NetDemandTimeLiabilitiesAfterDeductionOfZeroReservePrescriptions') and @contextRef = $i/@contextRef]/xs:decimal(text()) * xs:decimal(0.75)) \n" + "then() \n" + "else($i)");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormX_3", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormX_Mandatory: unlike the FormGPB check, names are compared with "=", so each fact
		/// must use exactly the in-veldalix-rep prefix. A name with no occurrence, or whose occurrences
		/// all lack text, is reported by its qualified name.
		/// </summary>
		public virtual void chkFormXMendatoryEle()
		{
			try
			{
				// The list names Deposits, OtherLiabilitiesIncludingProvisions and
				// OtherForeignBillsPurchasedDiscountedPayableOutsideIndia twice each. When one of
				// those is missing or empty, it produces two identical FormX_Mandatory records.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $mandatory_list := <list> \n" + "<in-veldalix-rep:NetDemandTimeLiabilitiesAfterDeductionOfZeroReservePrescriptions/> \n" + "<in-veldalix-rep:PercentageOfCleanAdvances/> \n" + "<in-veldalix-rep:PercentageOfAdvancesToDeposits/> \n" + "<in-veldalix-rep:MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct/> \n" + "<in-veldalix-rep:Advances/> \n" + "<in-veldalix-rep:UnsecuredAdvances/> \n" + "<in-veldalix-rep:Deposits/> \n" + "<in-veldalix-rep:OtherForeignBillsPurchasedDiscountedPayableOutsideIndia/> \n" + "<in-veldalix-rep:OtherLiabilitiesIncludingProvisions/> \n" + "<in-veldalix-rep:SecuredAdvances/> \n" + "<in-veldalix-rep:AssetsInIndiaExcludingInterOfficeAdjustmentsAndCapitalisedExpenses/> \n" + "<in-veldalix-rep:SecuritiesApprovedUnderSection25OfBankingRegulationAct/> \n" + "<in-veldalix-rep:ForeignCurrencyLiabilitiesToBankingSystemInIndia/> \n" + "<in-veldalix-rep:ForeignCurrencyAssetsWithBankingSystemInIndia/> \n" + "<in-veldalix-rep:ForeignInvestmentsWithBankingSystemInIndia/> \n" + "<in-veldalix-rep:PaidupEquityShareCapital/> \n" + "<in-veldalix-rep:ReservesSurplus/> \n" + "<in-veldalix-rep:ReserveFund/> \n" + "<in-veldalix-rep:OtherReserves/> \n" + "<in-veldalix-rep:SecuritiesPremium/> \n" + "<in-veldalix-rep:Deposits/> \n" + "<in-veldalix-rep:CurrentDeposits/> \n" + "<in-veldalix-rep:CurrentDepositsFromBanks/> \n" + "<in-veldalix-rep:CurrentDepositsFromOthers/> \n" + "<in-veldalix-rep:SavingsBankDeposits/> \n" + "<in-veldalix-rep:TermDeposits/> \n" + "<in-veldalix-rep:TermDepositsFromBanks/> \n" + "<in-veldalix-rep:TermDepositsFromOthers/> \n" + "<in-veldalix-rep:Borrowings/> \n" + "<in-veldalix-rep:BorrowingsBanksInIndia/> \n" + "<in-veldalix-rep:BorrowingsReserveBankOfIndia/> \n" + "<in-veldalix-rep:BorrowingsStateBankOfIndia/> \n" + "<in-veldalix-rep:BorrowingsSubsidiariesStateBankOfIndia/> \n" + "<in-veldalix-rep:BorrowingsOtherCommercialBanks/> \n" + "<in-veldalix-rep:BorrowingsCooperativeBanks/> \n" + "<in-veldalix-rep:BorrowingsBanksOutsideIndia/> \n" + "<in-veldalix-rep:BorrowingsFinancialInstitutionsInIndia/> \n" + "<in-veldalix-rep:BorrowingsIndustrialDevelopmentBankOfIndia/> \n" + "<in-veldalix-rep:BorrowingsNationalBankForAgriculturalAndRuralDevelopment/> \n" + "<in-veldalix-rep:BorrowingsEximBankOfIndia/> \n" + "<in-veldalix-rep:BorrowingsOtherFinancialInstitutions/> \n" + "<in-veldalix-rep:BorrowingsFinancialInstitutionsOutsideIndia/> \n" + "<in-veldalix-rep:OtherLiabilitiesIncludingProvisions/> \n" + "<in-veldalix-rep:BillsPayableInIndia/> \n" + "<in-veldalix-rep:BillsPayableInIndiaDrawnIndianOffice/> \n" + "<in-veldalix-rep:BillsPayableInIndiaDrawnForeignOffice/> \n" + "<in-veldalix-rep:BillsPayableOutsideIndia/> \n" + "<in-veldalix-rep:CallReceivedInAdvance/> \n" + "<in-veldalix-rep:MiscellaneousLiabilities/> \n" + "<in-veldalix-rep:InterOfficeAdjustmentsLiabilities/> \n" + "<in-veldalix-rep:InterOfficeAdjustmentsLiabilitiesWithOfficesInIndia/> \n" + "<in-veldalix-rep:InterOfficeAdjustmentLiabilitiesWithOfficesOutsideIndia/> \n" + "<in-veldalix-rep:DemandAndTimeLiabilitiesInIndia/> \n" + "<in-veldalix-rep:ProfitLossAccount/> \n" + "<in-veldalix-rep:LiabilitiesInIndia/> \n" + "<in-veldalix-rep:CashHand/> \n" + "<in-veldalix-rep:BalancesWithReserveBankOfIndia/> \n" + "<in-veldalix-rep:BalancesWithOtherBanksInIndiaCurrentAccount/> \n" + "<in-veldalix-rep:BalancesWithStateBankOfIndiaCurrentAccount/> \n" + "<in-veldalix-rep:BalancesWithSubsidiariesStateBankOfIndiaCurrentAccount/> \n" + "<in-veldalix-rep:BalancesWithOtherCommercialBanksCurrentAccount/> \n" + "<in-veldalix-rep:BalancesWithCooperativeBanksCurrentAccount/> \n" + "<in-veldalix-rep:MoneyAtCallShortNoticeInIndia/> \n" + "<in-veldalix-rep:MoneyAtCallShortNoticeInIndiaWithCommercialBanks/> \n" + "<in-veldalix-rep:MoneyAtCallShortNoticeInIndiaWithCooperativeBanks/> \n" + "<in-veldalix-rep:MoneyAtCallShortNoticeInIndiaOtherInstitutions/> \n" + "<in-veldalix-rep:InvestmentsNet/> \n" + "<in-veldalix-rep:InvestmentsTreasuryBillsInIndia/> \n" + "<in-veldalix-rep:InvestmentsOtherCentralGovernmentSecuritiesInIndia/> \n" + "<in-veldalix-rep:InvestmentsStateGovernmentSecuritiesInIndia/> \n" + "<in-veldalix-rep:InvestmentOtherApprovedSecuritiesInIndia/> \n" + "<in-veldalix-rep:InvestmentSharesDebenturesInIndia/> \n" + "<in-veldalix-rep:InvestmentFixedDepositsWithBanksInIndia/> \n" + "<in-veldalix-rep:OtherInvestmentsInIndia/> \n" + "<in-veldalix-rep:InvestmentCollaterisedBorrowingandLendingObligations/> \n" + "<in-veldalix-rep:BillsPurchasedDiscounted/> \n" + "<in-veldalix-rep:InlandBillsPurchasedDiscounted/> \n" + "<in-veldalix-rep:ForeignBillsPurchasedDiscounted/> \n" + "<in-veldalix-rep:ExportBillsDrawnInIndia/> \n" + "<in-veldalix-rep:ImportBillsDrawnPayableInIndia/> \n" + "<in-veldalix-rep:OtherForeignBillsPurchasedDiscounted/> \n" + "<in-veldalix-rep:OtherForeignBillsPurchasedDiscountedPayableInIndia/> \n" + "<in-veldalix-rep:OtherForeignBillsPurchasedDiscountedPayableOutsideIndia/> \n" + "<in-veldalix-rep:LoansAdvances/> \n" + "<in-veldalix-rep:LoansAdvancesDueOthers/> \n" + "<in-veldalix-rep:LoansAdvancesDueBanks/> \n" + "<in-veldalix-rep:LoansAdvancesDueCooperativeBanksInIndia/> \n" + "<in-veldalix-rep:LoansAdvancesDueCommercialBanksInIndia/> \n" + "<in-veldalix-rep:LoansAdvancesDueBanksOutsideIndia/> \n" + "<in-veldalix-rep:FixedAssets/> \n" + "<in-veldalix-rep:InterOfficeAdjustmentsAssets/> \n" + "<in-veldalix-rep:InterOfficeAdjustmentsAssetsWithOfficesInIndia/> \n" + "<in-veldalix-rep:InterOfficeAdjustmentsAssetsWithOfficesOutsideIndia/> \n" + "<in-veldalix-rep:CapitalisedExpenses/> \n" + "<in-veldalix-rep:NonBankingAssetsAcquiredForClaims/> \n" + "<in-veldalix-rep:OtherTangibleAssets/> \n" + "<in-veldalix-rep:AssetsInIndia/> \n" + "</list> \n" + "for $i in $mandatory_list/* \n" + "let $temp_ele := $ele[name() = $i/name()] \n" + "return if($temp_ele)then( \n" + "if($temp_ele[not(empty(text()))])then()else($i) \n" + ")else($i)");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("FormX_Mandatory", localErrorHash, nodeInfo.getDisplayName());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Builds the Form 8 checks. Each query takes every parent fact that has text and compares
		/// it with a figure built from facts in the same context. On a mismatch it returns &lt;r
		/// total='...'/&gt; followed by the parent, which is the pair chkForm8Add1 expects. Names
		/// match with or without the in-veldalix-rep prefix. Missing children add nothing, because sum()
		/// of an empty sequence is 0. The list position gives the code, from FormVIII_1 to
		/// FormVIII_9. This method appends, so it must run only once per instance.
		/// </summary>
		private void setForm8Queries()
		{
			// FormVIII_1 and FormVIII_2 match names with contains and no prefix, which is looser
			// than the exact tests in later entries: a longer name containing
			// TimeLiabilitiesFromBanks would also be added to the total. Example for FormVIII_1:
			// children of 100, 200 and 50 sum to 350, so a parent of 340 yields <r total='350'/>
			// followed by the parent.
			veldalix_form8_queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $LiabilitiesToBankingSystemInIndiaForSLRPurpose := $ele[contains(name(),'LiabilitiesToBankingSystemInIndiaForSLRPurpose')] return if($LiabilitiesToBankingSystemInIndiaForSLRPurpose) then(for $i in $LiabilitiesToBankingSystemInIndiaForSLRPurpose return if(not(empty($i/text()))) then( let $DemandLiabilitiesWithStateBankOfIndiaSubsidiariesBanksInCurrentAccount := $ele[contains(name(),'DemandLiabilitiesWithStateBankOfIndiaSubsidiariesBanksInCurrentAccount') and @contextRef = $i/@contextRef] let $OtherDemandLiabilitiesFromBanks := $ele[contains(name(),'OtherDemandLiabilitiesFromBanks') and @contextRef = $i/@contextRef] let $TimeLiabilitiesFromBanks := $ele[contains(name(),'TimeLiabilitiesFromBanks') and @contextRef = $i/@contextRef] let $total := sum(($DemandLiabilitiesWithStateBankOfIndiaSubsidiariesBanksInCurrentAccount/xs:decimal(text()),$OtherDemandLiabilitiesFromBanks/xs:decimal(text()),$TimeLiabilitiesFromBanks/xs:decimal(text()))) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) ) else()) else()");
			// FormVIII_2: LiabilitiesToOthersInIndia must equal demand plus time liabilities other
			// than from banks in its context, for example 120 + 380 = 500.
			veldalix_form8_queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $LiabilitiesToOthersInIndia := $ele[contains(name(),'LiabilitiesToOthersInIndia')] return if($LiabilitiesToOthersInIndia) then(for $i in $LiabilitiesToOthersInIndia return if(not(empty($i/text()))) then( let $DemandLiabilitiesOtherThanFromBanks := $ele[contains(name(),'DemandLiabilitiesOtherThanFromBanks') and @contextRef = $i/@contextRef] let $TimeLiabilitiesOtherThanFromBanks := $ele[contains(name(),'TimeLiabilitiesOtherThanFromBanks') and @contextRef = $i/@contextRef] let $total := sum(($DemandLiabilitiesOtherThanFromBanks/xs:decimal(text()),$TimeLiabilitiesOtherThanFromBanks/xs:decimal(text()))) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) ) else() ) else() ");
			// FormVIII_3: AssetsWithBankingSystemInIndia must equal the sum of five bank-side
			// children in its context. A child reported twice in one context is summed twice.
			veldalix_form8_queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $AssetsWithBankingSystemInIndia := $ele[(name()='in-veldalix-rep:AssetsWithBankingSystemInIndia') or (name() = 'AssetsWithBankingSystemInIndia')] return if($AssetsWithBankingSystemInIndia) then(for $i in $AssetsWithBankingSystemInIndia return if(not(empty($i/text()))) then( let $BalancesWithBanksInCurrentAccountsInIndia := $ele[((name()='in-veldalix-rep:BalancesWithBanksInCurrentAccountsInIndia') or (name() = 'BalancesWithBanksInCurrentAccountsInIndia')) and @contextRef = $i/@contextRef] let $BalancesWithBanksNotifiedFinancialInstitutionsInOtherAccounts := $ele[((name()='in-veldalix-rep:BalancesWithBanksNotifiedFinancialInstitutionsInOtherAccounts') or (name() = 'BalancesWithBanksNotifiedFinancialInstitutionsInOtherAccounts')) and @contextRef = $i/@contextRef] let $MoneyAtCallShortNoticeInIndiaWithBanks := $ele[((name()='in-veldalix-rep:MoneyAtCallShortNoticeInIndiaWithBanks') or (name() = 'MoneyAtCallShortNoticeInIndiaWithBanks')) and @contextRef = $i/@contextRef] let $AdvancesToBanksInIndia := $ele[((name()='in-veldalix-rep:AdvancesToBanksInIndia') or (name() = 'AdvancesToBanksInIndia')) and @contextRef = $i/@contextRef] let $OtherAssetsWithBankingSystemInIndia := $ele[((name()='in-veldalix-rep:OtherAssetsWithBankingSystemInIndia') or (name() = 'OtherAssetsWithBankingSystemInIndia')) and @contextRef = $i/@contextRef] let $total := sum(($BalancesWithBanksInCurrentAccountsInIndia/xs:decimal(text()), $BalancesWithBanksNotifiedFinancialInstitutionsInOtherAccounts/xs:decimal(text()), $MoneyAtCallShortNoticeInIndiaWithBanks/xs:decimal(text()), $AdvancesToBanksInIndia/xs:decimal(text()), $OtherAssetsWithBankingSystemInIndia/xs:decimal(text()) )) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) ) else() ) else() ");
			// FormVIII_4: AssetsActuallyMaintained must equal the sum of eight children in its
			// context. A child with empty text adds nothing, because xs:decimal of no text node is
			// empty. Non-numeric text raises an XQException that discards every FormVIII_4 result.
			veldalix_form8_queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $AssetsActuallyMaintained := $ele[(name()='in-veldalix-rep:AssetsActuallyMaintained') or (name() = 'AssetsActuallyMaintained')] return if($AssetsActuallyMaintained) then(for $i in $AssetsActuallyMaintained return if(not(empty($i/text()))) then( let $CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia := $ele[((name()='in-veldalix-rep:CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia') or (name() = 'CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia')) and @contextRef = $i/@contextRef] let $CashHand := $ele[((name()='in-veldalix-rep:CashHand') or (name() = 'CashHand')) and @contextRef = $i/@contextRef] let $ExcessBalanceWithReserveBankOfIndia := $ele[((name()='in-veldalix-rep:ExcessBalanceWithReserveBankOfIndia') or (name() = 'ExcessBalanceWithReserveBankOfIndia')) and @contextRef = $i/@contextRef] let $NetBalancesInCurrentAccountScheduledBanks := $ele[((name()='in-veldalix-rep:NetBalancesInCurrentAccountScheduledBanks') or (name() = 'NetBalancesInCurrentAccountScheduledBanks')) and @contextRef = $i/@contextRef] let $CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks := $ele[((name()='in-veldalix-rep:CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks') or (name() = 'CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks')) and @contextRef = $i/@contextRef] let $GoldValuedAtPriceNotExceedingCurrentMarketPrice := $ele[((name()='in-veldalix-rep:GoldValuedAtPriceNotExceedingCurrentMarketPrice') or (name() = 'GoldValuedAtPriceNotExceedingCurrentMarketPrice')) and @contextRef = $i/@contextRef] let $UnencumburedApprovedSecurities := $ele[((name()='in-veldalix-rep:UnencumburedApprovedSecurities') or (name() = 'UnencumburedApprovedSecurities')) and @contextRef = $i/@contextRef] let $ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia := $ele[((name()='in-veldalix-rep:ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia') or (name() = 'ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia')) and @contextRef = $i/@contextRef] let $total := sum(($CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia/xs:decimal(text()), $CashHand/xs:decimal(text()), $ExcessBalanceWithReserveBankOfIndia/xs:decimal(text()), $NetBalancesInCurrentAccountScheduledBanks/xs:decimal(text()), $CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks/xs:decimal(text()), $GoldValuedAtPriceNotExceedingCurrentMarketPrice/xs:decimal(text()), $UnencumburedApprovedSecurities/xs:decimal(text()), $ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia/xs:decimal(text()) )) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) ) else() ) else() ");
			// FormVIII_5: SLRActuallyMaintained must equal the sum of nine children. They overlap
			// with FormVIII_4, but NetBalancesInCurrentAccount and the two InvestmentUnencumbered
			// facts replace NetBalancesInCurrentAccountScheduledBanks and
			// UnencumburedApprovedSecurities.
			veldalix_form8_queries.add("declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $SLRActuallyMaintained := $ele[(name()='in-veldalix-rep:SLRActuallyMaintained') or (name() = 'SLRActuallyMaintained')] \nreturn if($SLRActuallyMaintained) \nthen(for $i in $SLRActuallyMaintained \nreturn if(not(empty($i/text()))) \nthen( \nlet $ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia := $ele[((name()='in-veldalix-rep:ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia') or (name() = 'ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia')) and @contextRef = $i/@contextRef] \nlet $GoldValuedAtPriceNotExceedingCurrentMarketPrice := $ele[((name()='in-veldalix-rep:GoldValuedAtPriceNotExceedingCurrentMarketPrice') or (name() = 'GoldValuedAtPriceNotExceedingCurrentMarketPrice')) and @contextRef = $i/@contextRef] \nlet $CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks := $ele[((name()='in-veldalix-rep:CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks') or (name() = 'CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks')) and @contextRef = $i/@contextRef] \nlet $CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia := $ele[((name()='in-veldalix-rep:CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia') or (name() = 'CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia')) and @contextRef = $i/@contextRef] \nlet $NetBalancesInCurrentAccount := $ele[((name()='in-veldalix-rep:NetBalancesInCurrentAccount') or (name() = 'NetBalancesInCurrentAccount')) and @contextRef = $i/@contextRef] \nlet $ExcessBalanceWithReserveBankOfIndia := $ele[((name()='in-veldalix-rep:ExcessBalanceWithReserveBankOfIndia') or (name() = 'ExcessBalanceWithReserveBankOfIndia')) and @contextRef = $i/@contextRef] \nlet $CashHand := $ele[((name()='in-veldalix-rep:CashHand') or (name() = 'CashHand')) and @contextRef = $i/@contextRef] \nlet $InvestmentUnencumberedOtherApprovedSecuritiesInIndia := $ele[((name()='in-veldalix-rep:InvestmentUnencumberedOtherApprovedSecuritiesInIndia') or (name() = 'InvestmentUnencumberedOtherApprovedSecuritiesInIndia')) and @contextRef = $i/@contextRef] \nlet $InvestmentUnencumberedGovernmentSecuritiesInIndia := $ele[((name()='in-veldalix-rep:InvestmentUnencumberedGovernmentSecuritiesInIndia') or (name() = 'InvestmentUnencumberedGovernmentSecuritiesInIndia')) and @contextRef = $i/@contextRef] \nlet $total := sum(($ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia/xs:decimal(text()), \n$GoldValuedAtPriceNotExceedingCurrentMarketPrice/xs:decimal(text()), \n$CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks/xs:decimal(text()), \n$CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia/xs:decimal(text()), \n$NetBalancesInCurrentAccount/xs:decimal(text()), \n$ExcessBalanceWithReserveBankOfIndia/xs:decimal(text()), \n$CashHand/xs:decimal(text()), \n$InvestmentUnencumberedOtherApprovedSecuritiesInIndia/xs:decimal(text()), \n$InvestmentUnencumberedGovernmentSecuritiesInIndia/xs:decimal(text()) \n)) \nreturn if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) \n\t) \nelse() \n) \nelse()");
			// FormVIII_6: InvestmentsApprovedSecurities must equal government plus other approved
			// securities in its context, for example 700 + 300 = 1000.
			veldalix_form8_queries.add("declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) let $InvestmentsApprovedSecurities := $ele[(name()='in-veldalix-rep:InvestmentsApprovedSecurities') or (name() = 'InvestmentsApprovedSecurities')] return if($InvestmentsApprovedSecurities) then(for $i in $InvestmentsApprovedSecurities return if(not(empty($i/text()))) then( let $InvestmentGovernmentSecuritiesInIndia := $ele[((name()='in-veldalix-rep:InvestmentGovernmentSecuritiesInIndia') or (name() = 'InvestmentGovernmentSecuritiesInIndia')) and @contextRef = $i/@contextRef] let $InvestmentsInOtherApprovedSecurities := $ele[((name()='in-veldalix-rep:InvestmentsInOtherApprovedSecurities') or (name() = 'InvestmentsInOtherApprovedSecurities')) and @contextRef = $i/@contextRef] let $total := sum(($InvestmentGovernmentSecuritiesInIndia/xs:decimal(text()), $InvestmentsInOtherApprovedSecurities/xs:decimal(text()) )) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) ) else() ) else() ");
			// FormVIII_7 uses a difference, not sum(): average deposits actually maintained minus
			// the average minimum. A missing side makes the difference empty and the comparison
			// false, so the pair is emitted with an empty total attribute. Example: 1200 − 1000 =
			// 200.
			veldalix_form8_queries.add("declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $AverageExcessDepositsMadeOverMinimumDepositsRequired := $ele[(name()='in-veldalix-rep:AverageExcessDepositsMadeOverMinimumDepositsRequired') or (name() = 'AverageExcessDepositsMadeOverMinimumDepositsRequired')] \nreturn if($AverageExcessDepositsMadeOverMinimumDepositsRequired) \nthen(for $i in $AverageExcessDepositsMadeOverMinimumDepositsRequired \nreturn if(not(empty($i/text()))) \nthen( \nlet $AverageDepositsActuallyMaintainedWithVELDALIX := $ele[((name()='in-veldalix-rep:AverageDepositsActuallyMaintainedWithVELDALIX') or (name() = 'AverageDepositsActuallyMaintainedWithVELDALIX')) and @contextRef = $i/@contextRef] \nlet $AverageMinimumDepositRequiredToBeKeptWithVELDALIX := $ele[((name()='in-veldalix-rep:AverageMinimumDepositRequiredToBeKeptWithVELDALIX') or (name() = 'AverageMinimumDepositRequiredToBeKeptWithVELDALIX')) and @contextRef = $i/@contextRef] \nlet $total := $AverageDepositsActuallyMaintainedWithVELDALIX/xs:decimal(text()) - \n$AverageMinimumDepositRequiredToBeKeptWithVELDALIX/xs:decimal(text()) \nreturn if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) \n) \nelse() \n) \nelse()");
			// FormVIII_8 applies the same difference to the non-average figures. A shortfall gives
			// a negative expected value, for example 900 − 1000 = −100.
			veldalix_form8_queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $ExcessShortFallDepositsMadeOverMinimumDepositsRequired := $ele[(name()='in-veldalix-rep:ExcessShortFallDepositsMadeOverMinimumDepositsRequired') or (name() = 'ExcessShortFallDepositsMadeOverMinimumDepositsRequired')] return if($ExcessShortFallDepositsMadeOverMinimumDepositsRequired) then(for $i in $ExcessShortFallDepositsMadeOverMinimumDepositsRequired return if(not(empty($i/text()))) then( let $DepositsActuallyMaintainedWithVELDALIX := $ele[((name()='in-veldalix-rep:DepositsActuallyMaintainedWithVELDALIX') or (name() = 'DepositsActuallyMaintainedWithVELDALIX')) and @contextRef = $i/@contextRef] let $MinimumDepositRequiredToBeKeptWithVELDALIX := $ele[((name()='in-veldalix-rep:MinimumDepositRequiredToBeKeptWithVELDALIX') or (name() = 'MinimumDepositRequiredToBeKeptWithVELDALIX')) and @contextRef = $i/@contextRef] let $total := $DepositsActuallyMaintainedWithVELDALIX/xs:decimal(text()) - $MinimumDepositRequiredToBeKeptWithVELDALIX/xs:decimal(text()) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i)  ) else() ) else() ");
			// FormVIII_9 works on dimensional contexts. Every fact in a context whose explicit
			// member text contains NetValue is compared with the same-named facts in the BookValue
			// and DepreciationHeld contexts that validator:getContext finds for it. Net must equal
			// book minus depreciation, for example 1000 − 150 = 850, and the fact is skipped
			// unless both partner facts exist. Inside the loop, the inner
			// $DepreciationHeld_context binding replaces the outer one of the same name.
			veldalix_form8_queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) let $dimentional_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember] let $netvalue_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember/contains(text(),'NetValue')] let $bookvalue_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember/contains(text(),'BookValue')] let $DepreciationHeld_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember/contains(text(),'DepreciationHeld')] let $temp_ele := $ele[@contextRef = $netvalue_context/@id] for $i in $temp_ele let $ele_context := $context[@id = $i/@contextRef] let $book_value_context := validator:getContext($ele_context,$dimentional_context,'BookValue') let $DepreciationHeld_context := validator:getContext($ele_context,$dimentional_context,'DepreciationHeld') let $book_value_ele := $ele[name() = $i/name() and @contextRef = $book_value_context/@id] let $depreciation_ele := $ele[name() = $i/name() and @contextRef = $DepreciationHeld_context/@id] return if($book_value_ele and $depreciation_ele) then(   let $total := $book_value_ele/xs:decimal(text()) - $depreciation_ele/xs:decimal(text()) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i)) else() ");
		}

		public virtual void chkForm8Add1()
		{
			// total holds the figure from the latest r marker until its paired element is
			// recorded, then returns to 0.
			double total = 0f;
			int pairStep = 0;
			java.lang.System.@out.println("List Size : " + veldalix_form8_queries.size());
			for (int i = 0; i < veldalix_form8_queries.size(); i++)
			{
				try
				{
					XQResultSequence xqResultSequence = expr.executeQuery(getImport() + (string)veldalix_form8_queries.get(i));
					while (xqResultSequence.next())
					{
						SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						string contextRef = null;
						// Each mismatch from a Form 8 query arrives as two items: first an <r
						// total='...'/> marker holding the computed figure, then the element that
						// failed. pairStep tracks which of the two the current item is. It is not
						// reset between queries, so every query in veldalix_form8_queries must emit
						// whole pairs in that order; otherwise totals and elements end up matched
						// to the wrong partners.
						if (pairStep == 0)
						{
							// Reads the total attribute of the r marker. A marker without it
							// leaves total at its previous value, normally 0.
							AxisIterator axisIterator = nodeInfo.iterateAxis(2);
							while (axisIterator.moveNext())
							{
								NodeInfo attribute = (NodeInfo)axisIterator.current();
								string displayName = attribute.getDisplayName();
								if (displayName.Contains("total"))
								{
									string totalText = attribute.getStringValue();
									// An empty total attribute, which the difference queries emit
									// when an operand is missing, becomes NaN instead of making
									// parseDouble throw, and the message then shows Total of
									// Childs : NaN. Decimal text such as 350 parses to 350.0.
									total = totalText.Length == 0 ? java.lang.Double.NaN : java.lang.Double.parseDouble(totalText);
								}
							}
							pairStep = 1;
						}
						else
						{
							AxisIterator axisIterator = nodeInfo.iterateAxis(2);
							while (axisIterator.moveNext())
							{
								NodeInfo attribute = (NodeInfo)axisIterator.current();
								string displayName2 = attribute.getDisplayName();
								if (displayName2.Contains("contextRef"))
								{
									contextRef = attribute.getStringValue();
								}
							}
							pairStep = 0;
							// The code number comes from the query's position in
							// veldalix_form8_queries, so the first entry added in setForm8Queries
							// reports FormVIII_1. Inserting or reordering a query renumbers every
							// code after it.
							ErrorModel.addErrorCode("FormVIII_" + (i + 1), localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + " Total of Childs : " + java.lang.Double.toString(total) + "!!" + nodeInfo.getLineNumber());
							// Resets the figure for the next pair. A recorded message reads like
							// in-veldalix-rep:CashHand ContextRef : C1 Value : 340 Total of Childs
							// : 350.0!!12, because Double.toString renders a total of 350 as
							// 350.0.
							total = 0f;
						}
					}
					xqResultSequence.close();
				}
				catch (XQException ex)
				{
					ex.printStackTrace();
				}
			}
		}

		/// <summary>
		/// FormVIII_10: NetLiabilitiesForSection24OfBankingRegulationAct must equal
		/// LiabilitiesToOthersInIndia plus the positive part of
		/// LiabilitiesToBankingSystemInIndiaForSLRPurpose minus AssetsWithBankingSystemInIndia, all
		/// from its context. A fact is checked only when it has text and all three partners exist
		/// in that context, so a missing partner skips the fact rather than reporting it.
		/// </summary>
		public virtual void chkFrom8Condition10()
		{
			try
			{
				// Example: bank liabilities 300, bank assets 200 and others 500 give 100 + 500 =
				// 600. With bank assets of 300 the excess is 0, which is not above zero, so the
				// expected value is 500. Names match exactly, with or without the prefix.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $NetLiabilitiesForSection24OfBankingRegulationAct := $ele[(name()='in-veldalix-rep:NetLiabilitiesForSection24OfBankingRegulationAct') or (name() = 'NetLiabilitiesForSection24OfBankingRegulationAct')] \n" + "return if($NetLiabilitiesForSection24OfBankingRegulationAct) \n" + "then(for $i in $NetLiabilitiesForSection24OfBankingRegulationAct \n" + "return if(not(empty($i/text()))) \n" + "then( \n" + "let $LiabilitiesToBankingSystemInIndiaForSLRPurpose := $ele[((name()='in-veldalix-rep:LiabilitiesToBankingSystemInIndiaForSLRPurpose') or (name() = 'LiabilitiesToBankingSystemInIndiaForSLRPurpose')) and @contextRef = $i/@contextRef] \n" + "let $AssetsWithBankingSystemInIndia := $ele[((name()='in-veldalix-rep:AssetsWithBankingSystemInIndia') or (name() = 'AssetsWithBankingSystemInIndia')) and @contextRef = $i/@contextRef] \n" + "let $LiabilitiesToOthersInIndia := $ele[((name()='in-veldalix-rep:LiabilitiesToOthersInIndia') or (name() = 'LiabilitiesToOthersInIndia')) and @contextRef = $i/@contextRef] \n" + "return if($LiabilitiesToBankingSystemInIndiaForSLRPurpose and $AssetsWithBankingSystemInIndia and $LiabilitiesToOthersInIndia) \n" + "then( \n" + "let $temp := if(($LiabilitiesToBankingSystemInIndiaForSLRPurpose/xs:decimal(text()) - $AssetsWithBankingSystemInIndia/xs:decimal(text())) > xs:decimal(0) ) \n" + "then($LiabilitiesToBankingSystemInIndiaForSLRPurpose/xs:decimal(text()) - $AssetsWithBankingSystemInIndia/xs:decimal(text()) + $LiabilitiesToOthersInIndia/xs:decimal(text())) \n" + "else($LiabilitiesToOthersInIndia/xs:decimal(text())) \n" + "return if($i/xs:decimal(text()) = $temp)then()else($i) \n" + ") \n" + "else() \n" + ") \n" + "else() \n" + ") \n" + "else()");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormVIII_10", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormVIII_11:
		/// PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained must
		/// equal deposits actually maintained divided by the minimum required, times 100, in its
		/// context. It is checked only when both partners exist.
		/// </summary>
		public virtual void chkFrom8Condition11()
		{
			try
			{
				// Example: 1050 / 1000 × 100 = 105, so both 105 and 105.0 pass. Zero actual
				// deposits give an expected 0 without dividing. A zero minimum with non-zero
				// deposits is a decimal division by zero, which raises an XQException and discards
				// every FormVIII_11 result. Equality is exact, so the reported percentage must
				// match the computed quotient digit for digit.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained := $ele[(name()='in-veldalix-rep:PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained') or (name() = 'PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained')] \n" + "return if($PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained) \n" + "then(for $i in $PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained \n" + "return if(not(empty($i/text()))) \n" + "then( \n" + "let $DepositsActuallyMaintainedWithVELDALIX := $ele[((name()='in-veldalix-rep:DepositsActuallyMaintainedWithVELDALIX') or (name() = 'DepositsActuallyMaintainedWithVELDALIX')) and @contextRef = $i/@contextRef] \n" + "let $MinimumDepositRequiredToBeKeptWithVELDALIX := $ele[((name()='in-veldalix-rep:MinimumDepositRequiredToBeKeptWithVELDALIX') or (name() = 'MinimumDepositRequiredToBeKeptWithVELDALIX')) and @contextRef = $i/@contextRef] \n" + "return if($DepositsActuallyMaintainedWithVELDALIX and $MinimumDepositRequiredToBeKeptWithVELDALIX) \n" + "then( \n" + "let $temp := if($DepositsActuallyMaintainedWithVELDALIX/xs:decimal(text()) = xs:decimal(0) ) \n" + "then(xs:decimal(0)) \n" + "else($DepositsActuallyMaintainedWithVELDALIX/xs:decimal(text()) div $MinimumDepositRequiredToBeKeptWithVELDALIX/xs:decimal(text()) * xs:decimal(100)) \n" + "return if($i/xs:decimal(text()) = $temp)then()else($i) \n" + ") \n" + "else() \n" + ") \n" + "else() \n" + ") \n" + "else()");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormVIII_11", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormVIII_12: NetLiabilitiesForSection24OfBankingRegulationAct facts whose contextRef
		/// contains ReportingDayOne set the reference value. validator:getPairedEle returns the
		/// matching facts for days two to thirteen from the dimensional contexts, and each paired
		/// fact whose value differs from day one is recorded.
		/// </summary>
		public virtual void chkFrom8Condition12()
		{
			try
			{
				// Because contains is applied to the contextRef, any context id with
				// ReportingDayOne in it is treated as day one. Example: day one 500 and day five
				// 480 record the day-five fact. A paired fact with empty text also fails the =
				// test and is recorded.
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $list := ( \n" + " 'in-veldalix-rep:ReportingDayTwo', \n" + " 'in-veldalix-rep:ReportingDayThree', \n" + " 'in-veldalix-rep:ReportingDayFour', \n" + " 'in-veldalix-rep:ReportingDayFive', \n" + " 'in-veldalix-rep:ReportingDaySix', \n" + " 'in-veldalix-rep:ReportingDaySeven', \n" + " 'in-veldalix-rep:ReportingDayEight', \n" + " 'in-veldalix-rep:ReportingDayNine', \n" + " 'in-veldalix-rep:ReportingDayTen', \n" + " 'in-veldalix-rep:ReportingDayEleven', \n" + " 'in-veldalix-rep:ReportingDayTwelve', \n" + " 'in-veldalix-rep:ReportingDayThirteen') \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $dimentional_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember] \n" + "let $NetLiabilitiesForSection24OfBankingRegulationAct := $ele[name() = 'NetLiabilitiesForSection24OfBankingRegulationAct' or name() = 'in-veldalix-rep:NetLiabilitiesForSection24OfBankingRegulationAct'] \n" + "let $ReportingDayOneEle := $NetLiabilitiesForSection24OfBankingRegulationAct[contains(@contextRef,'ReportingDayOne')] \n" + "for $i in $ReportingDayOneEle \n" + "let $Ele_context := $context[@id = $i/@contextRef] \n" + "let $restElement := validator:getPairedEle($list,$Ele_context,$NetLiabilitiesForSection24OfBankingRegulationAct,$dimentional_context) \n" + "return if($restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))]) \n" + "then($restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))])else()");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormVIII_12", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Applies the day-one comparison of chkFrom8Condition12 to
		/// MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR.
		/// </summary>
		public virtual void chkFrom8Condition13()
		{
			try
			{
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $list := ( \n" + " 'in-veldalix-rep:ReportingDayTwo', \n" + " 'in-veldalix-rep:ReportingDayThree', \n" + " 'in-veldalix-rep:ReportingDayFour', \n" + " 'in-veldalix-rep:ReportingDayFive', \n" + " 'in-veldalix-rep:ReportingDaySix', \n" + " 'in-veldalix-rep:ReportingDaySeven', \n" + " 'in-veldalix-rep:ReportingDayEight', \n" + " 'in-veldalix-rep:ReportingDayNine', \n" + " 'in-veldalix-rep:ReportingDayTen', \n" + " 'in-veldalix-rep:ReportingDayEleven', \n" + " 'in-veldalix-rep:ReportingDayTwelve', \n" + " 'in-veldalix-rep:ReportingDayThirteen') \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $dimentional_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember] \n" + "let $MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR := $ele[name() = 'MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR' or name() = 'in-veldalix-rep:MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR'] \n" + "let $ReportingDayOneEle := $MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR[contains(@contextRef,'ReportingDayOne')] \n" + "for $i in $ReportingDayOneEle \n" + "let $Ele_context := $context[@id = $i/@contextRef] \n" + "let $restElement := validator:getPairedEle($list,$Ele_context,$MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR,$dimentional_context) \n" + "return if($restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))]) \n" + "then($restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))])else()");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					// Mismatches are recorded under FormVIII_12, the same code chkFrom8Condition12
					// uses, so both checks' records share that code in the map.
					ErrorModel.addErrorCode("FormVIII_12", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Applies the same day-one comparison to ExcessBalanceWithReserveBankOfIndia.
		/// </summary>
		public virtual void chkFrom8Condition14()
		{
			try
			{
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $list := ( \n" + " 'in-veldalix-rep:ReportingDayTwo', \n" + " 'in-veldalix-rep:ReportingDayThree', \n" + " 'in-veldalix-rep:ReportingDayFour', \n" + " 'in-veldalix-rep:ReportingDayFive', \n" + " 'in-veldalix-rep:ReportingDaySix', \n" + " 'in-veldalix-rep:ReportingDaySeven', \n" + " 'in-veldalix-rep:ReportingDayEight', \n" + " 'in-veldalix-rep:ReportingDayNine', \n" + " 'in-veldalix-rep:ReportingDayTen', \n" + " 'in-veldalix-rep:ReportingDayEleven', \n" + " 'in-veldalix-rep:ReportingDayTwelve', \n" + " 'in-veldalix-rep:ReportingDayThirteen') \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $dimentional_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember] \n" + "let $ExcessBalanceWithReserveBankOfIndia := $ele[name() = 'ExcessBalanceWithReserveBankOfIndia' or name() = 'in-veldalix-rep:ExcessBalanceWithReserveBankOfIndia'] \n" + "let $ReportingDayOneEle := $ExcessBalanceWithReserveBankOfIndia[contains(@contextRef,'ReportingDayOne')] \n" + "for $i in $ReportingDayOneEle \n" + "let $Ele_context := $context[@id = $i/@contextRef] \n" + "let $restElement := validator:getPairedEle($list,$Ele_context,$ExcessBalanceWithReserveBankOfIndia,$dimentional_context) \n" + "return if($restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))]) \n" + "then($restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))])else() ");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					// Also records under FormVIII_12.
					ErrorModel.addErrorCode("FormVIII_12", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Builds the XQuery prolog that binds the validator prefix to namespace MyXQueryLib,
		/// located at the XQuery18.xquery resource found through the XQuery class's loader. It runs
		/// again for every query, so the resource is looked up each time. If the resource is
		/// missing, getResource yields null and ToString throws; the exception is printed and null
		/// is returned.
		/// </summary>
		public static string getImport()
		{
			string result = null;
			try
			{
				// IKVM's getClassLoader overload takes a CallerID, and getCallerID supplies the
				// one cached instance.
				java.lang.ClassLoader classLoader = ClassLiteral<XQuery>.Value.getClassLoader(getCallerID());
				string moduleLocation = classLoader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").ToString();
				// The import ends with a semicolon and each query begins with declare variable, so
				// the concatenation forms one prolog.
				result = "import module namespace validator = \"MyXQueryLib\" at \"" + moduleLocation + "\";";
			}
			catch (Exception ex)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			return result;
		}

		/// <summary>
		/// Entry point for one file. A new instance per call keeps query lists and the error map
		/// from carrying over between files. setQuries must run before validateVELDALIXRules. The
		/// elapsed time is printed in whole seconds because the division is integral, so 2500 ms
		/// prints 2.
		/// </summary>
		public static void startValidation(string filename, HashMap localErrorDetail)
		{
			VELDALIXRuleValidator veldaLixRuleValidator = new VELDALIXRuleValidator();
			veldaLixRuleValidator.setQuries();
			// Timing starts after setQuries, so building the FormA lists is excluded from the
			// printed figure, while setForm8Queries inside validateVELDALIXRules is included.
			long startTime = java.lang.System.currentTimeMillis();
			veldaLixRuleValidator.validateVELDALIXRules(filename, localErrorDetail);
			long endTime = java.lang.System.currentTimeMillis();
			java.lang.System.@out.println("Time Taken VELDALIX : " + (endTime - startTime) / 1000L);
			// Validator.getMemory and the garbage-collection request run after the time is
			// printed, so neither is part of the measured figure.
			Validator.getMemory();
			java.lang.System.gc();
		}

		/// <summary>
		/// Evaluates the text from Config.getCrr as an XQuery expression and prints the result. The
		/// text is inserted as is, so 0.04 prints CRR TEST : 0.04, while text that is not a valid
		/// expression makes executeQuery throw and the trace is printed. The query declares no
		/// $cdocs and records nothing in the error map.
		/// </summary>
		public virtual void condition_test()
		{
			string crr = Config.getCrr();
			java.lang.System.@out.println("CRR TEST ########################");
			try
			{
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "let $crr := " + crr + "\n" + "return $crr");
				java.lang.System.@out.println("CRR TEST : " + xqResultSequence.getSequenceAsString(null));
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// VELDALIX_56 passes at once when validator:chkRevaluation holds for NRE. Otherwise it must
		/// hold for NRO, or "error" is returned. Only an exact "error" result records the code.
		/// </summary>
		public virtual void condition5()
		{
			try
			{
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_NonResidentExternalRupeeAccount := $ele[name()='in-veldalix-rep:NonResidentExternalRupeeAccount'] \n" + "let $temp :=if(validator:chkRevaluation($in-veldalix-rep_NonResidentExternalRupeeAccount,$context))  \n" + "then('in-veldalix-rep_NonResidentOrdinaryDeposits is not mandatory') \n" + "else(let  $in-veldalix-rep_NonResidentOrdinaryDeposits := $ele[name()='in-veldalix-rep:NonResidentOrdinaryDeposits'] \n" + "let $temp1 := if(validator:chkRevaluation($in-veldalix-rep_NonResidentOrdinaryDeposits,$context)) \n" + "then() \n" + "else('error') \n" + "return $temp1 \n" + "  ) \n" + "return $temp\t ");
				if (xqResultSequence.getSequenceAsString(null).Equals("error"))
				{
					ErrorModel.addErrorCode("VELDALIX_56", localErrorHash, null);
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// VELDALIX_57 follows the same pattern as condition5, using validator:chkInterest instead of
		/// chkRevaluation.
		/// </summary>
		public virtual void condition6()
		{
			try
			{
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_NonResidentExternalRupeeAccount := $ele[name()='in-veldalix-rep:NonResidentExternalRupeeAccount'] \n" + "let $temp :=if(validator:chkInterest($in-veldalix-rep_NonResidentExternalRupeeAccount,$context))  \n" + "then('in-veldalix-rep_NonResidentOrdinaryDeposits is not mandatory') \n" + "else(let  $in-veldalix-rep_NonResidentOrdinaryDeposits := $ele[name()='in-veldalix-rep:NonResidentOrdinaryDeposits'] \n" + "let $temp1 := if(validator:chkInterest($in-veldalix-rep_NonResidentOrdinaryDeposits,$context)) \n" + "then() \n" + "else('error') \n" + " return $temp1 \n" + " ) \n" + "return $temp ");
				if (xqResultSequence.getSequenceAsString(null).Equals("error"))
				{
					ErrorModel.addErrorCode("VELDALIX_57", localErrorHash, null);
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// FormX_4: every OtherForeignBillsPurchasedDiscountedPayableOutsideIndia fact must equal
		/// the OtherLiabilitiesIncludingProvisions fact of its context. Names match with contains
		/// and no prefix. A missing partner makes the comparison false, so the fact is reported:
		/// 400 against 400 passes, while 400 against 410 reports the first.
		/// </summary>
		public virtual void chkFormXCondition4()
		{
			try
			{
				XQResultSequence xqResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $OtherForeignBillsPurchasedDiscountedPayableOutsideIndia := $ele[contains(name(),'OtherForeignBillsPurchasedDiscountedPayableOutsideIndia')] \n" + "for $i in $OtherForeignBillsPurchasedDiscountedPayableOutsideIndia \n" + "return if($i/xs:decimal(text()) = $ele[contains(name(),'OtherLiabilitiesIncludingProvisions') and @contextRef = $i/@contextRef]/xs:decimal(text())) \n" + "then() \n" + "else($i)");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string contextRef = null;
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						string displayName = attribute.getDisplayName();
						if (displayName.Contains("contextRef"))
						{
							contextRef = attribute.getStringValue();
						}
					}
					ErrorModel.addErrorCode("FormX_4", localErrorHash, nodeInfo.getDisplayName() + " ContextRef : " + contextRef + " Value : " + nodeInfo.getStringValue() + "!!" + nodeInfo.getLineNumber());
				}
				xqResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Creates the CallerIDImpl on first use and keeps it in the static field, so later calls
		/// reuse the same instance.
		/// </summary>
		private static CallerID getCallerID()
		{
			if (callerID == null)
			{
				callerID = new CallerIDImpl();
			}
			return callerID;
		}

		/// <summary>
		/// Set in validateVELDALIXRules and used only there, to create expr.
		/// </summary>
		private SaxonXQConnection con;

		/// <summary>
		/// The one expression every check runs against. It carries the $cdocs binding for the
		/// current file.
		/// </summary>
		private SaxonXQExpression expr;

		/// <summary>
		/// The per-file map from ErrorModel.addFile that every addErrorCode call writes into.
		/// </summary>
		private TreeMap localErrorHash;

		/// <summary>
		/// FormA_1 and FormA_2 queries, run by condition. Each query's position in the list gives
		/// its code.
		/// </summary>
		private List veldalix_queries;

		/// <summary>
		/// Revaluation-message queries run by condition8, all recorded as FormA_7.
		/// </summary>
		private List veldalix_queries2;

		/// <summary>
		/// Queries that return r elements with errmsg, run by condition9 and recorded as FormA_8.
		/// </summary>
		private List veldalix_queries3;

		/// <summary>
		/// Form 8 sum and difference queries, filled by setForm8Queries and read by chkForm8Add1.
		/// </summary>
		private List veldalix_form8_queries;

		/// <summary>
		/// Static, so once getCallerID creates it, every validator in the process shares the same
		/// instance.
		/// </summary>
		private static CallerID callerID;

		/// <summary>
		/// Adds nothing to CallerID. getCallerID creates one and passes it on to getClassLoader.
		/// </summary>
		private sealed class CallerIDImpl : CallerID
		{
			internal CallerIDImpl()
			{
			}
		}
	}
}
