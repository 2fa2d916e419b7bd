// Brings a card's enrol button in line with a change made elsewhere on the page.
export function atualizaBotaoInscricao(id, inscrito) {
    var botao = document.getElementById('botao-inscricao-' + id);
    if (botao) botao.textContent = inscrito ? 'Desinscrever' : 'Inscrever';
}
