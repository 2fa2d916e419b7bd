// Hides or shows the recommendations tab (the tab with id id-invisible).
export function ocultaAbaRecomendacoes() {
    var aba = document.getElementById('id-invisible');
    if (aba) aba.classList.add('invisible-class');
}

export function exibeAbaRecomendacoes() {
    var aba = document.getElementById('id-invisible');
    if (aba) aba.classList.remove('invisible-class');
}
