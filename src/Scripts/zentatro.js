// The client side of the zentatro pages: the functions the server code names.

// Opens url in the window of that name (options: Modal, Center).
function NavigateTargetByReference(url, target, options) {
    var features = "";
    if (options && options.Center) {
        var width = 900, height = 600;
        features = "width=" + width + ",height=" + height + ",left=" + Math.max(0, (screen.width - width) / 2) +
            ",top=" + Math.max(0, (screen.height - height) / 2);
    }
    return window.open(url, target, features);
}

// Writes text with a mask: 9 is a digit, other characters are written as they are; "@!" is upper case.
// A NUMBER fills the mask from the right, a TEXT from the left.
function ApplyMaskText(text, mask, kind) {
    if (!text || !mask) return text;
    if (mask == "@!") return text.toUpperCase();
    if (mask.indexOf("9") < 0) return text;
    var digits = text.replace(/\D/g, ""), number = kind == "NUMBER", result = "", next = 0;
    if (number) { digits = digits.split("").reverse().join(""); mask = mask.split("").reverse().join(""); }
    for (var i = 0; i < mask.length && next < digits.length; i++) result += mask[i] == "9" ? digits[next++] : mask[i];
    return number ? result.split("").reverse().join("") : result;
}

// Applies the mask of the field that lost the focus.
function OnMaskBlur() {
    var field = window.event && window.event.target;
    if (field && field.getAttribute && field.getAttribute("Mask"))
        field.value = ApplyMaskText(field.value, field.getAttribute("Mask"), field.getAttribute("MaskType"));
}

// After each answer of the server: numeric masks take only digits.
function InitializeClient() {
    var fields = document.querySelectorAll("input[MaskType=NUMBER]");
    for (var i = 0; i < fields.length; i++)
        fields[i].onkeypress = function (e) { return e.key.length > 1 || /\d/.test(e.key); };
}

// Validates the page's fields in the browser (their data-validation-engine rules), where the page loads jQuery's validationEngine.
function RegisterClientValidateScript() {
    if (window.jQuery && jQuery.fn.validationEngine) jQuery(document.forms[0]).validationEngine();
}
