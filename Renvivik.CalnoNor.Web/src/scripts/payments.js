// Client script of the payment pages (makepayment.aspx, managestoredcards.aspx, paymentplans.aspx) and of the payment popup
// (payments.aspx, fin.aspx, events.aspx): the functions their start-up scripts, buttons and controls call. A card form is
// sent to the bank's address the page names; the controls' client objects are those of the DevExpress stand-in (ASPx.js).
(function (g) {
    var syn = g._Syn = g._Syn || {};
    var urls = { adhoc: '', saveDetails: '', existing: '' };
    var messages = { activate: '', deleteOption: '', submitOptionDetail: '' };
    function byName(suffix) { return document.querySelector('[name$="$' + suffix + '"]'); }
    function byId(suffix) { return document.querySelector('[id$="' + suffix + '"]'); }
    syn.Payment = syn.Payment || {};
    syn.Payment.MakePayment = {
        SetAdhocFormActionURL: function (url) { urls.adhoc = url; },
        SetSaveDetailsFormActionURL: function (url) { urls.saveDetails = url; },
        SetExistingFormActionURL: function (url) { urls.existing = url; },
        SetConfirmMessagesForMakePaymentPage: function (transactionType, leavePage, adhocAmount, amount) { },
        // the stored cards page: Delete asks first (a button that only alerts has its own click handler)
        SetConfirmMessagesForManageStoredCardsPage: function (activateMessage, deleteMessage) {
            messages.activate = activateMessage;
            messages.deleteOption = deleteMessage;
            Array.prototype.forEach.call(document.querySelectorAll('input[name$="$deleteBtn"]'), function (button) {
                button.addEventListener('click', function (h) {
                    if (button.type === 'submit' && messages.deleteOption && !g.confirm(messages.deleteOption)) { h.preventDefault(); }
                });
            });
        },
        SetExistingSelectedCardDetails: function (cardRef, expiry, drawer) { },
        StartEventTicketsReserveTimerCountdown: function (milliseconds) { },
        // "Pay now": the card details go straight to the bank, which sends the browser back to the result page.
        SubmitAdhoc: function () {
            var form = document.forms[0];
            var type = byName('cardType');
            var cardType = byName('EPS_CARDTYPE');
            if (type && cardType) { cardType.value = type.value; }
            form.action = urls.adhoc;
            form.submit();
        }
    };
    // Stored cards: a payment method's details (managestoredcards.aspx, UctrlPaymentDetail).
    syn.Payment.OptionsListing = {
        // another member made one of the account's methods its automatic payment: she confirms taking it over
        ConfirmActivate: function (s, managedByName, e, isCreditCard) {
            var text = (messages.activate || 'Make this {0} the automatic payment option?').replace('{0}', isCreditCard ? 'credit card' : 'bank account');
            if (!g.confirm(text + (managedByName ? ' (' + managedByName + ')' : ''))) { e.processOnServer = false; }
        }
    };
    syn.Payment.FeePaymentOption = {
        // an existing method is edited as the type it is
        HidePaymentTypeOptions: function () {
            var types = document.querySelector('.PaymentDetail .paymentType');
            if (types) { types.style.display = 'none'; }
        },
        // the card's Save: after the terms (when the school has any) and her confirmation, the form goes to the bank, its
        // result address carrying what the bank does not send back (card type, holder, issuing bank)
        SubmitCreditCard: function (s, e) {
            var terms = g.HiddenFieldTermsData;
            if (terms && terms.Get('ccTerms') && !syn.Payment.FeePaymentOption.termsAgreed) {
                byName('ButtonTermsConfirmNextCredit').onclick = syn.Payment.FeePaymentOption.AgreeTerms;
                byName('ButtonTermsConfirmCancel').onclick = function () { g.PopUpTermsAndConfirm.Hide(); };
                g.PopUpTermsAndConfirm.Show();
                return;
            }
            var message = messages.submitOptionDetail;
            if (message && !g.confirm(message)) { return; }
            var result = byName('EPS_RESULTURL');
            result.value += '&creditCardType=' + encodeURIComponent(byName('comboBoxCardType').value)
                + '&drawer=' + encodeURIComponent(byName('cardHolderName').value)
                + '&issuingBank=' + encodeURIComponent(byName('cardIssuingBank').value);
            document.forms[0].submit();
        },
        termsAgreed: false,
        AgreeTerms: function () {
            if (!g.CheckBoxTermsAgree.GetChecked()) { return; }
            syn.Payment.FeePaymentOption.termsAgreed = true;
            g.PopUpTermsAndConfirm.Hide();
            syn.Payment.FeePaymentOption.SubmitCreditCard();
        },
        Validation: {
            SetConfirmPaymentOptionDetail: function (message) { messages.submitOptionDetail = message; }
        }
    };

    function popupField() { return byName('hiddenFieldTransactionType'); }
    function popupValues() {
        var hidden = popupField();
        try { return JSON.parse(hidden && hidden.value || '{}') || {}; } catch (e) { return {}; }
    }
    function setPopupValues(values) { var hidden = popupField(); if (hidden) { hidden.value = JSON.stringify(values); } }
    function showPopup(header) {
        var popup = byId('_popupPayment');
        if (!popup) { return; }
        if (header) { popup.querySelector('.dxpc-header').textContent = header; }
        popup.style.display = '';
    }
    var debtorAccounts = {};
    // The payment popup (UctrlMakePaymentAmount): what is paid goes in its hidden field as the server reads it.
    var popup = syn.MakeAPaymentPopup = syn.MakeAPaymentPopup || {};
    // fees: the account chosen in the popup is what is paid
    popup.ShowMakePaymentPopupForDebtor = function () {
        var list = byName('dropdownDebtorStudents'), total = byId('TotalOwingOverdueLabel');
        function describe() {
            var values = popupValues(), account = list && list.selectedIndex >= 0 ? list.options[list.selectedIndex] : null;
            values.TransactionType = 'DEB';
            values.Description = account ? 'Fees: ' + account.text : 'Fees';
            setPopupValues(values);
            showPopup('Make a payment - ' + values.Description);
            if (total && account && debtorAccounts[account.value]) { total.textContent = 'Total owing: $' + debtorAccounts[account.value].TotalOwing; }
        }
        if (list) { list.addEventListener('change', describe); }
        describe();
    };
    // the accounts' balances (and voluntary contributions) the popup offers
    popup.SetDebtorStudentIDs = function (accounts) { debtorAccounts = accounts || {}; };
    // A payment option of payments.aspx: its type and level-two option; its items are offered, the one chosen is paid.
    popup.ShowMakePaymentPopupForFunds = function (transactionType, eventsSeq, description, onlinePaymentOptionLevelTwoSeq, activityLabel, items) {
        var list = byName('dropdownFundActivity'), amount = byName('textboxAmountToPay'), seqs = Object.keys(items || {});
        var values = popupValues();
        if (!popupField()) { return; }
        values.TransactionType = transactionType;
        values.OnlinePaymentOptionLevelTwoSeq = onlinePaymentOptionLevelTwoSeq;
        function choose(seq) {
            var item = items[seq];
            values.OnlinePaymentOptionLevelThreeSeq = +seq;
            values.Description = description + (item ? ' - ' + item.Description : '');
            if (item && amount) {
                amount.value = Number(item.Amount).toFixed(2);
                amount.readOnly = !item.AllowUserToChangeAmountFlag;
            }
            setPopupValues(values);
        }
        if (list) {
            list.innerHTML = '';
            seqs.forEach(function (seq) {
                var option = document.createElement('option');
                option.value = seq;
                option.text = items[seq].Description + ' ($' + Number(items[seq].Amount).toFixed(2) + ')';
                list.appendChild(option);
            });
            list.onchange = function () { choose(list.value); };
            list.closest('.fundActivity').style.display = seqs.length ? '' : 'none';
        }
        choose(seqs.length ? seqs[0] : 0);
        showPopup(activityLabel || description);
    };
    // an event's tickets, asked again after the server refused them (the popup is shown again by its own script)
    popup.ShowTicketsNotAvailableMessage = function () {
        var text = byId('labelTicketsNotAvailableMessageCustomHTML');
        g.alert(text && text.textContent || 'Not enough tickets are left for this event.');
    };
    popup.ShowMaximumTicketsPerAttendeeMessage = function (maximum) {
        g.alert('No more than ' + maximum + ' tickets can be bought for each attendee.');
    };
    popup.ShowNoTicketsPurchasedMessage = function () { g.alert('Please choose at least one ticket.'); };

    // The payment plans page (paymentplans.aspx): a method and a plan chosen are sent to the plans panel's callback, which
    // answers the panel anew (amounts, review message, the selection kept for the result page).
    var donations = {};
    function plans() { return g.HiddenfieldPaymentPlans; }
    function refreshPlans(selfAdminister, planSeq) {
        var payload = { method: selfAdminister, plan: planSeq };
        if (Object.keys(donations).length) { payload.donations = JSON.stringify(donations); }
        g.CallbackPanelPlans.PerformCallback(JSON.stringify(payload));
    }
    function selectionsAllowed() { return String(plans().Get('AllowSelections')).toLowerCase() !== 'false'; }
    syn.PortalPaymentPlans = {
        ControlsInitialized: function (s, e) {
            // the panel's content is replaced by each callback: its clicks are taken where they bubble to
            document.addEventListener('click', function (h) {
                var target = h.target, id = target.id || '', name = target.name || '';
                if (/DiscountOptions[12]_CB$/.test(id)) {
                    h.preventDefault();
                    if (selectionsAllowed()) { refreshPlans(/DiscountOptions2_CB$/.test(id), plans().Get('SelectedPlanSeq')); }
                } else if (/\$ButtonSubmitOptions$/.test(name)) {
                    if (!g.CheckBoxTCAgree.GetChecked()) { g.alert('Please tick "' + byId('agreeTextLabel').textContent + '" first.'); return; }
                    var review = byId('divReviewMessageTemplate').innerHTML.replace('[debitSys]', '');
                    byId('PConfirmSelectionText').innerHTML = review;
                    g.PopUpPaymentPlansConfirm.Show();
                } else if (/\$buttonPopupBack$/.test(name)) {
                    g.PopUpPaymentPlansConfirm.Hide();
                }
            });
        },
        OnPlanSelection: function (planSeq, optionNumber) {
            if (selectionsAllowed()) { refreshPlans(plans().Get('SelfAdministerFlag'), planSeq); }
        },
        OnDonationOnInit: function (value, s, id) { donations[id] = value || ''; },
        OnDonationSelection: function (value, s, id) {
            donations[id] = value || '';
            refreshPlans(plans().Get('SelfAdministerFlag'), plans().Get('SelectedPlanSeq'));
        }
    };

    // The stored cards page reached from the payment plans: leaving it other than through its buttons (a link) asks first.
    g.LeavePageWarn = function () {
        var byButton = false;
        document.addEventListener('click', function (h) { if (h.target.closest('input, button')) { byButton = true; } }, true);
        g.addEventListener('beforeunload', function (h) { if (!byButton) { h.preventDefault(); h.returnValue = ''; } });
    };

    // The email address popup (UCtrlEmailRequirement) of the payment plans page: Save and close stores the address as
    // the member's default one or, for a debtor, as her debtor account's preferred one (Miscelaneous_ajax.ashx).
    var emailAction = 'UpdateCommunityMemberDefaultAddress';
    g.SetEmailRequirementIsDebtorFlag = function (isDebtor) { emailAction = isDebtor ? 'UpdateDebtorEmailAddress' : 'UpdateCommunityMemberDefaultAddress'; };
    document.addEventListener('click', function (h) {
        if (!/\$buttonSaveAndClose$/.test(h.target.name || '')) { return; }
        var address = byName('textboxEmailAddress').value;
        if (!address || address !== byName('textboxVerifyEmailAddress').value) { g.alert('Please enter the same email address twice.'); return; }
        var xhr = new XMLHttpRequest();
        xhr.open('POST', 'Miscelaneous_ajax.ashx', true);
        xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
        xhr.onload = function () {
            if (xhr.status === 200) { g.popupEmailRequirement.Hide(); return; }
            try { g.alert(JSON.parse(xhr.responseText).ServerMessage); } catch (e) { g.alert('The email address could not be saved.'); }
        };
        xhr.send('action=' + emailAction + '&params=' + encodeURIComponent(JSON.stringify({ EmailAddress: address })));
    });

    document.addEventListener('DOMContentLoaded', function () {
        // a new payment method: the fields of the type chosen (card or bank account)
        var types = document.querySelectorAll('.PaymentDetail .paymentType input[type=radio]');
        function showType() {
            var checked = document.querySelector('.PaymentDetail .paymentType input:checked'), card = !checked || checked.value === 'creditcard';
            var cardFields = document.querySelector('.paymentTypeCreditCard'), bankFields = document.querySelector('.paymentTypeDirectDebit');
            if (cardFields && bankFields) { cardFields.style.display = card ? '' : 'none'; bankFields.style.display = card ? 'none' : ''; }
        }
        Array.prototype.forEach.call(types, function (radio) { radio.addEventListener('change', showType); });
        if (types.length) { showType(); }
        // the payment popup's Cancel closes it
        var cancel = byName('uxMakePaymentAmount$buttonCancel');
        if (cancel) { cancel.addEventListener('click', function () { var p = byId('_popupPayment'); if (p) { p.style.display = 'none'; } }); }

        // The amount popup (its Next posts back): the amount entered goes in the popup's hidden field as the payment's
        // Total, as the server reads it.
        var hidden = popupField();
        var amount = byName('textboxAmountToPay');
        if (!hidden || !amount || !document.forms[0]) { return; }
        document.forms[0].addEventListener('submit', function () {
            var values = popupValues();
            if (!values.TransactionType) { values.TransactionType = 'DEB'; }
            values.Total = amount.value;
            setPopupValues(values);
        });
    });
})(window);
