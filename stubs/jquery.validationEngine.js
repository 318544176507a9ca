// Stand-in for the jQuery Validation Engine plugin, which no registry here serves: only what the pages use.
// jQuery(element).validationEngine() validates, when the element's form is submitted, the form's fields that
// carry data-validation-engine="validate[funcCall[F]]": F(field) returns the message of an invalid field, which
// is shown beside it, and the form is not posted. A submit button with formnovalidate posts without validating.
(function ($) {
    $.fn.validationEngine = function () {
        return this.each(function () {
            var form = $(this).is("form") ? $(this) : $(this).closest("form");
            if (form.data("validationEngine")) return;
            form.data("validationEngine", true);
            form.on("submit", function (event) {
                var submitter = event.originalEvent && event.originalEvent.submitter, valid = true;
                if (submitter && submitter.formNoValidate) return;
                form.find(".formError").remove();
                form.find("[data-validation-engine]").each(function () {
                    var rule = /funcCall\[(\w+)\]/.exec($(this).attr("data-validation-engine"));
                    var message = rule && window[rule[1]] ? window[rule[1]]($(this)) : undefined;
                    if (message) {
                        valid = false;
                        $("<span class=\"formError\"></span>").text(message).insertAfter(this);
                    }
                });
                if (!valid) event.preventDefault();
            });
        });
    };
})(jQuery);
