// Page-level functions the components call: the infinite scroll observer and the meeting window.
window.Observer = {
    // Reports its first look at the target, then each time the target comes into view.
    Initialize: function (dotNetRef, targetId) {
        var alvo = document.getElementById(targetId);
        if (!alvo) return;
        var primeira = true;
        new IntersectionObserver(function (entradas) {
            if (primeira || entradas.some(function (e) { return e.isIntersecting; })) {
                dotNetRef.invokeMethodAsync('OnIntersection');
            }
            primeira = false;
        }).observe(alvo);
    }
};

window.openNewWindow = function (url, width, height) {
    window.open(url, '_blank', 'width=' + width + ',height=' + height);
};
